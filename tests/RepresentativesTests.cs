/*
 * Tests the junket representatives controller by seeding rows through the controllers' Add
 * commands and reading them back through its query commands. Each test first creates a new Module,
 * and the assertions rely on it starting with no representatives. Account rows are inserted with
 * raw SQL through Module.Host. The private helpers chain the controllers so each step gets the id
 * it needs from the one before: representative, then junket, then flyer, then commission movement.
 * Every date is set relative to one shared Now, so junket windows are given in days and stored
 * timestamps can be compared exactly.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class RepresentativesTests
    {
        /// <summary>
        /// Read once for the whole class, so every helper and assertion in a run uses the same
        /// instant; the by-code test compares a read Creation to it exactly.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        private static IJunketsRepresentativesController Representatives => JunketsControllersManager.JunketsRepresentativesController;

        /// <summary>
        /// Adds one representative and returns the id of the single row in the result; Single
        /// throws if the call returns none, so the test fails at setup. The defaults make an
        /// enabled, external representative with zero deposit, and the comment is "c " plus the
        /// code, which the by-code test checks for code 200.
        /// </summary>
        private static long Representative(string code, string name, bool status = true, bool? isInternal = false, decimal deposit = 0m) =>
            Representatives.AddJunketsRepresentatives.Execute(new AddJunketsRepresentativesInDto
                { Code = code, Name = name, Status = status, Internal = isInternal, DepositAmount = deposit, Comment = "c " + code, Creation = Now, Update = Now }).Values.Single().Id;

        /// <summary>
        /// Adds a junket whose window runs from fromDays to toDays relative to Now; for example, -1
        /// and 3 give a junket running now, while -9 and -1 give one that has ended.
        /// </summary>
        private static long Junket(long representativeId, string code, int fromDays, int toDays) =>
            JunketsControllersManager.JunketsController.AddJunkets.Execute(new AddJunketsInDto
            {
                RepresentativeId = representativeId, Code = code, Name = "Junket " + code,
                DateFrom = Now.AddDays(fromDays), DateTo = Now.AddDays(toDays), Creation = Now, Update = Now,
            }).Values.Single().Id;

        /// <summary>A junket of the representative with one flyer, and one movement of the amount on that account.</summary>
        private static void JunketWithMovement(long representativeId, string junket, long account, decimal amount)
        {
            // The flyer's junket always spans one day back to three days ahead, so it is running,
            // and the flyer's code is F plus the junket code.
            long flyer = JunketsControllersManager.JunketsFlyersController.AddFlyers.Execute(new AddFlyersInDto
                { JunketId = Junket(representativeId, junket, -1, 3), Code = "F" + junket, Creation = Now, Update = Now }).Values.Single().Id;
            // OperationId reuses the account id. The amount goes on the given account, and that
            // account's kind decides whether the listings sum it.
            JunketsControllersManager.JunketsCommissionsMovementsController.AddJunketsCommissionsMovements.Execute(new[]
                { new AddJunketsCommissionsMovementsInDto { AccountId = account, FlyerId = flyer, OperationId = account, Amount = amount, Creation = Now } });
        }

        [Fact]
        public void AddJunketsRepresentatives_stores_one_and_returns_its_id()
        {
            // Kept as db so the table's row count can be read at the end.
            var db = new Module();
            long first = Representative("100", "Grand");

            var added = Representatives.AddJunketsRepresentatives.Execute(new AddJunketsRepresentativesInDto
                { Code = "200", Name = "Other", Status = true, Internal = true, DepositAmount = 12.5m, Comment = "new", Creation = Now, Update = Now });

            Assert.True(added.Success);
            long id = added.Values.Single().Id;
            // The helper's row and the direct add must get different ids.
            Assert.NotEqual(first, id);
            var stored = Representatives.GetAll.Execute().Values.Single(r => r.Id == id);
            Assert.Equal(("200", "Other", true, 12.5m, "new"), (stored.Code, stored.Name, stored.Internal, stored.DepositAmount, stored.Comment));
            // Two rows, the helper's and this one, so the add inserts exactly one.
            Assert.Equal(2, db.Count("junkets_representatives"));
        }

        [Fact]
        public void UpdateJunketsRepresentatives_updates_the_representative_with_that_code()
        {
            new Module();
            long id = Representative("100", "Grand", deposit: 5m);
            long other = Representative("200", "Other", deposit: 8m);

            // The update carries no id and is matched on code 100. Only Grand's row may change,
            // and Other must keep its name, status and deposit of 8.
            var updated = Representatives.UpdateJunketsRepresentatives.Execute(new UpdateJunketsRepresentativesInDto
                { Code = "100", Name = "Grand bis", Internal = true, Status = false, DepositAmount = 70m, Comment = "changed", Update = Now.AddHours(1) });

            Assert.True(updated.Success);
            var all = Representatives.GetAll.Execute().Values.ToList();
            var read = all.Single(r => r.Id == id);
            Assert.Equal(("100", "Grand bis", true, false, 70m, "changed"), (read.Code, read.Name, read.Internal, read.Status, read.DepositAmount, read.Comment));
            var untouched = all.Single(r => r.Id == other);
            Assert.Equal(("Other", true, 8m), (untouched.Name, untouched.Status, untouched.DepositAmount));
        }

        [Fact]
        public void RemoveJunketsRepresentatives_deletes_the_row()
        {
            new Module();
            long id = Representative("100", "Grand");
            long kept = Representative("200", "Other");

            // Removal is by id; afterwards the list must hold only the kept id.
            var removed = Representatives.RemoveJunketsRepresentatives.Execute(new RemoveJunketsRepresentativesInDto { Id = id });

            Assert.True(removed.Success);
            Assert.Equal(new[] { kept }, Representatives.GetAll.Execute().Values.Select(r => r.Id));
        }

        [Fact]
        public void ExistsJunketsRepresentatives_is_true_for_a_stored_code_and_false_for_another()
        {
            new Module();
            Representative("100", "Grand");
            Representative("200", "Other");

            // Matched on code. Code 300 was never stored, so the call must still return a value,
            // and that value must read false.
            Assert.True(Representatives.ExistsJunketsRepresentatives.Execute(new ExistsJunketsRepresentativesInDto { Code = "200" }).Values.Single().Exists);
            Assert.False(Representatives.ExistsJunketsRepresentatives.Execute(new ExistsJunketsRepresentativesInDto { Code = "300" }).Values.Single().Exists);
        }

        [Fact]
        public void IsEnabled_returns_the_stored_status_by_id()
        {
            new Module();
            long enabled = Representative("100", "Grand", status: true);
            long disabled = Representative("200", "Other", status: false);

            // Reads back the status each representative was created with: true for the first and
            // false for the second.
            Assert.True(Representatives.IsEnabled.Execute(new IsEnabledInDto { Id = enabled }).Values.Single().IsEnabled);
            Assert.False(Representatives.IsEnabled.Execute(new IsEnabledInDto { Id = disabled }).Values.Single().IsEnabled);
        }

        [Fact]
        public void HaveJunketAssociated_is_true_while_a_junket_runs_and_false_when_it_has_ended()
        {
            new Module();
            long running = Representative("100", "Grand");
            long ended = Representative("200", "Other");
            // J1 spans one day back to three days ahead, so it is running now; J2 spans nine days
            // back to one day back, so it has ended.
            Junket(running, "J1", -1, 3);
            Junket(ended, "J2", -9, -1);

            // The representative's id is passed in the request's Code field.
            Assert.True(Representatives.HaveJunketAssociated.Execute(new HaveJunketAssociatedInDto { Code = running }).Values.Single().HaveJunket);
            Assert.False(Representatives.HaveJunketAssociated.Execute(new HaveJunketAssociatedInDto { Code = ended }).Values.Single().HaveJunket);
        }

        [Fact]
        public void GetJunketRepresentativeByCode_returns_the_one_with_that_code_and_nothing_for_an_unknown_code()
        {
            var db = new Module();
            Representative("100", "Grand");
            // Created disabled and internal, so the read must return the stored flags rather than
            // the helper's defaults.
            long id = Representative("200", "Other", status: false, isInternal: true);
            // A representative whose only movement is on a virtual cashier's account.
            db.Host($"INSERT INTO ACCOUNTS VALUES (2, 4, 1, 'B', '{Module.Date(Now)}')");
            // Stored deposit 7 and one movement of 9 on account 2. The by-code read later gives 0,
            // so neither the stored deposit nor the virtual account's movement reaches
            // DepositAmount.
            JunketWithMovement(Representative("500", "Virtual", deposit: 7m), "J5", 2, 9m);

            var found = Representatives.GetJunketRepresentativeByCode.Execute(new GetJunketRepresentativeByCodeInDto { Code = "200" });
            var unknown = Representatives.GetJunketRepresentativeByCode.Execute(new GetJunketRepresentativeByCodeInDto { Code = "300" });

            var read = found.Values.Single();
            Assert.Equal((id, "200", "Other", true, false, "c 200", Now), (read.Id, read.Code, read.Name, read.Internal, read.Status, read.Comment, read.Creation));
            // An unknown code still succeeds, with an empty result rather than an error.
            Assert.True(unknown.Success);
            Assert.Empty(unknown.Values);
            Assert.Equal(0m, Representatives.GetJunketRepresentativeByCode.Execute(new GetJunketRepresentativeByCodeInDto { Code = "500" }).Values.Single().DepositAmount);
        }

        [Fact]
        public void GetAllJunketsRepresentatives_filters_orders_by_code_and_sums_movements_without_virtual_accounts()
        {
            var db = new Module();
            // Grand's stored deposit of 999 never appears in the listing; there, DepositAmount
            // comes only from movements.
            long grand = Representative("200", "Grand", deposit: 999m);
            long other = Representative("100", "Other");
            // Representatives 300 and 400 fall outside the external-and-enabled filter, and each
            // shows up only under the filter that matches its own flag.
            Representative("300", "Inside", isInternal: true);
            Representative("400", "Off", status: false);
            var flyers = JunketsControllersManager.JunketsFlyersController.AddFlyers;
            long grandFlyer = flyers.Execute(new AddFlyersInDto { JunketId = Junket(grand, "J1", -1, 3), Code = "F1", Creation = Now, Update = Now }).Values.Single().Id;
            long otherFlyer = flyers.Execute(new AddFlyersInDto { JunketId = Junket(other, "J2", -1, 3), Code = "F2", Creation = Now, Update = Now }).Values.Single().Id;
            // 1 a player, 2 a virtual cashier, 3 a virtual terminal.
            db.Host($"INSERT INTO ACCOUNTS VALUES (1, 2, 1, 'A', '{Module.Date(Now)}'), (2, 4, 1, 'B', '{Module.Date(Now)}'), (3, 5, 1, 'C', '{Module.Date(Now)}')");
            AddJunketsCommissionsMovementsInDto Movement(long account, long flyer, decimal amount) =>
                new AddJunketsCommissionsMovementsInDto { AccountId = account, FlyerId = flyer, OperationId = account, Amount = amount, Creation = Now };
            // Worked sums: Grand gets 30 plus 12 on the player account, giving 42, while 500 and
            // 700 on the two virtual accounts are left out; Other gets 4.
            JunketsControllersManager.JunketsCommissionsMovementsController.AddJunketsCommissionsMovements.Execute(new[]
                { Movement(1, grandFlyer, 30m), Movement(1, grandFlyer, 12m), Movement(2, grandFlyer, 500m), Movement(3, grandFlyer, 700m), Movement(1, otherFlyer, 4m) });
            // Only virtual accounts' movements: listed, with nothing summed.
            JunketWithMovement(Representative("500", "Virtual"), "J5", 3, 9m);
            (string, decimal)[] List(GetAllJunketsRepresentativesInDto filter) =>
                Representatives.GetAllJunketsRepresentatives.Execute(filter).Values.Single().Select(r => (r.Code, r.DepositAmount)).ToArray();

            // Ordered by code, not by insertion: 100, 200, then 500, which is listed with 0
            // because its one movement is on the virtual terminal account.
            Assert.Equal(new[] { ("100", 4m), ("200", 42m), ("500", 0m) }, List(new GetAllJunketsRepresentativesInDto { Internal = false, Status = true }));
            // A code filter narrows the list to that one representative and keeps its summed
            // amount of 42.
            Assert.Equal(new[] { ("200", 42m) }, List(new GetAllJunketsRepresentativesInDto { Code = "200", Internal = false, Status = true }));
            // A name filter works the same way, giving only Other with its 4.
            Assert.Equal(new[] { ("100", 4m) }, List(new GetAllJunketsRepresentativesInDto { Name = "Other", Internal = false, Status = true }));
            // The internal-and-enabled filter gives only 300, and the external-and-disabled filter
            // below gives only 400, each with nothing to sum.
            Assert.Equal(new[] { ("300", 0m) }, List(new GetAllJunketsRepresentativesInDto { Internal = true, Status = true }));
            Assert.Equal(new[] { ("400", 0m) }, List(new GetAllJunketsRepresentativesInDto { Internal = false, Status = false }));
        }

        [Fact]
        public void GetJunketRepresentativeByJunketId_returns_the_junkets_representative()
        {
            new Module();
            long grand = Representative("100", "Grand");
            long other = Representative("200", "Other");
            Junket(grand, "J1", -1, 3);
            long junket = Junket(other, "J2", -1, 3);

            // J2 belongs to Other, so the lookup by its id must return Other and not Grand, whose
            // junket was added first.
            var read = Representatives.GetJunketRepresentativeByJunketId.Execute(new GetJunketRepresentativeByJunketIdInDto { JunketId = junket }).Values.Single();

            Assert.Equal((other, "200", "Other"), (read.Id, read.Code, read.Name));
        }

        [Fact]
        public void GetQueryRepresentatives_carries_the_filters_given_with_quotes_in_a_name_doubled()
        {
            var db = new Module();
            // A representative whose only movement is on an under-age player's account.
            db.Host($"INSERT INTO ACCOUNTS VALUES (6, 6, 1, 'U', '{Module.Date(Now)}')");
            // Account 6 holds 30 for this representative; the unfiltered report run below must
            // still list it.
            JunketWithMovement(Representative("100", "Grand"), "J1", 6, 30m);

            // Worked mapping: Internal 0 yields JR_INTERNAL = 1, Status 1 yields JR_STATUS = 0,
            // and the apostrophe in O'Neil is doubled inside the SQL literal.
            string query = Representatives.GetQueryRepresentatives.Execute(
                new GetQueryRepresentativesInDto { Code = "100", Name = "O'Neil", Internal = 0, Status = 1 }).Values.Single().Query;
            // With 2 for both flags and no code or name, none of the four columns gets a
            // condition.
            string open = Representatives.GetQueryRepresentatives.Execute(
                new GetQueryRepresentativesInDto { Internal = 2, Status = 2 }).Values.Single().Query;

            Assert.Contains("AND   JR_CODE = '100'", query);
            Assert.Contains("AND   JR_NAME = 'O''Neil'", query);
            Assert.Contains("AND   JR_INTERNAL = 1", query);
            Assert.Contains("AND   JR_STATUS = 0", query);
            Assert.Contains("ORDER   BY JR_CODE", query);
            // The open query must name none of the filtered columns. It is then wrapped in
            // parentheses so Count can run it as a subquery, which must yield exactly one row.
            foreach (string column in new[] { "JR_CODE =", "JR_NAME =", "JR_INTERNAL =", "JR_STATUS =" })
            {
                Assert.DoesNotContain(column, open);
            }
            // The report, run here (SQLite's IFNULL for SQL Server's ISNULL), still lists that representative.
            Assert.Equal(1, db.Count("(" + open.Replace("ISNULL(", "IFNULL(") + ")"));
        }

        [Fact]
        public void GetAll_returns_every_representative_and_NoContent_on_an_empty_table()
        {
            new Module();
            // Read before any representative is added, while the table is still empty.
            var empty = Representatives.GetAll.Execute();
            Representative("100", "Grand");
            Representative("200", "Other");

            var all = Representatives.GetAll.Execute();

            Assert.True(empty.Success);
            // An empty table still counts as a success, with status NoContent and no values.
            Assert.Equal((long)StatusCodeResult.NoContent, empty.StatusCode);
            Assert.Empty(empty.Values);
            // Sorted here so the assertion does not depend on the order GetAll returns.
            Assert.Equal(new[] { "100", "200" }, all.Values.Select(r => r.Code).OrderBy(c => c));
        }

        [Fact]
        public void AddJunketRepresentativesData_stores_a_new_one_and_a_taken_code_gives_Duplicated()
        {
            var db = new Module();
            Representative("100", "Grand");

            var added = Representatives.AddJunketRepresentativesData.Execute(new AddJunketRepresentativesDataInDto { Code = "200", Name = "Other", Status = true, Creation = Now, Update = Now });
            // Code 100 already belongs to Grand, so this call must fail with Duplicated.
            var taken = Representatives.AddJunketRepresentativesData.Execute(new AddJunketRepresentativesDataInDto { Code = "100", Name = "Copy", Status = true, Creation = Now, Update = Now });

            Assert.True(added.Success);
            Assert.Equal("Other", Representatives.GetAll.Execute().Values.Single(r => r.Id == added.Values.Single().Id).Name);
            Assert.False(taken.Success);
            Assert.Equal((long)StatusCodeResult.Duplicated, taken.StatusCode);
            // Still two rows, so the failed duplicate inserted nothing.
            Assert.Equal(2, db.Count("junkets_representatives"));
        }
    }
}
