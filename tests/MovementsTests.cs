/*
 * Exercises the commission movements controller and the two commission processes against a fresh
 * database per test, each test constructing Module before it reaches the static
 * JunketsControllersManager. Movements are written in batches built with Movement, read back by
 * operation id through Operation, and compared as (Type, Amount, Status, Account, Flyer) tuples
 * sorted by type. Junket sets up a representative, a junket running from two days ago with
 * commission types 0, 1 and 2 worth 50, 10 and 30 (or none), and one flyer, whose ids the process
 * tests pass along with host accounts written straight into ACCOUNTS.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class MovementsTests
    {
        /// <summary>
        /// Read once per test class, so creation times, visit dates and commission ranges are all
        /// offsets from the same instant.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        private static IJunketsCommissionsMovementsController Movements => JunketsControllersManager.JunketsCommissionsMovementsController;

        /// <summary>
        /// Every movement built here points at flyer 1 and starts Pending, so tests vary only
        /// account, operation, type, amount and creation time.
        /// </summary>
        private static AddJunketsCommissionsMovementsInDto Movement(long account, long operation, int type, decimal amount, DateTime creation) => new AddJunketsCommissionsMovementsInDto
        {
            AccountId = account, FlyerId = 1, OperationId = operation, Type = type, Status = StatusComissionMovement.Pending, Amount = amount, Creation = creation,
        };

        /// <summary>A junket active from two days ago with a flyer; fixed values 50 customer, 10 visit, 30 new customers.</summary>
        private static (long Junket, long Flyer) Junket(string code, bool withCommissions = true)
        {
            // A distinct representative per call, coded "R" plus the junket code, so two junkets
            // in one test do not share one.
            long representative = JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
                new AddJunketsRepresentativesInDto { Code = "R" + code, Name = "Rep " + code, Status = true, Creation = Now, Update = Now }).Values.Single().Id;
            // Commissions run from today's midnight for seven days, while the junket itself starts
            // two days before today.
            AddJunketDataCommissionInDto Commission(int type, decimal value) =>
                new AddJunketDataCommissionInDto { Type = type, FixedValue = value, DateFrom = Now.Date, DateTo = Now.Date.AddDays(7), Creation = Now, Update = Now };
            long junket = JunketsControllersManager.JunketsController.AddJunketData.Execute(new AddJunketDataInDto
            {
                RepresentativeId = representative, Code = code, Name = "Junket " + code, DateFrom = Now.Date.AddDays(-2), DateTo = Now.Date.AddDays(7), Creation = Now, Update = Now,
                Commissions = withCommissions ? new[] { Commission(0, 50m), Commission(1, 10m), Commission(2, 30m) } : new AddJunketDataCommissionInDto[0],
            }).Values.Single().Id;
            // The flyer links movements to this junket; the data and process calls below are given
            // its id.
            long flyer = JunketsControllersManager.JunketsFlyersController.AddFlyers.Execute(new AddFlyersInDto { JunketId = junket, Code = "F" + code, Creation = Now, Update = Now }).Values.Single().Id;
            return (junket, flyer);
        }

        /// <summary>Host accounts with a holder level, created at the given times.</summary>
        private static void Accounts(Module db, params (long Id, DateTime Created)[] accounts) =>
            db.Host("INSERT INTO ACCOUNTS (AC_ACCOUNT_ID, AC_TYPE, AC_HOLDER_LEVEL, AC_CREATED) VALUES "
                + string.Join(", ", accounts.Select(a => $"({a.Id}, 2, 1, '{Module.Date(a.Created)}')")));

        /// <summary>
        /// Sorting by Type makes the comparison independent of the order rows are read in; Status
        /// is read as an int, and the assertions expect Pending to read back as 0.
        /// </summary>
        private static (int Type, decimal Amount, int Status, long Account, long Flyer)[] Operation(long operation) =>
            Movements.GetJunketComissionsMovementsByOperationId.Execute(new GetJunketComissionsMovementsByOperationIdInDto { OperationId = operation }).Values
                .Select(m => (m.Type, m.Amount, m.Status, m.AccountId, m.FlyerId)).OrderBy(m => m.Type).ToArray();

        [Fact]
        public void AddJunketsCommissionsMovements_stores_the_batch_and_an_empty_batch_stores_nothing()
        {
            var db = new Module();

            // An empty batch succeeds without writing a row; the count below sees only the two
            // movements of the second batch.
            var empty = Movements.AddJunketsCommissionsMovements.Execute(new AddJunketsCommissionsMovementsInDto[0]);
            var added = Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, 0, 50m, Now), Movement(2, 100, 1, 10m, Now) });

            Assert.True(empty.Success);
            Assert.True(added.Success);
            Assert.Equal(2, db.Count("junkets_commissions_movements"));
            Assert.Equal(new[] { (0, 50m, 0, 1L, 1L), (1, 10m, 0, 2L, 1L) }, Operation(100));
        }

        [Fact]
        public void GetJunketsCommissionsMovements_reads_one_by_id_and_gives_NO_DATA_FOUND_for_an_unknown_id()
        {
            new Module();
            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, 0, 50m, Now), Movement(2, 200, 1, 10m, Now.AddHours(-1)) });

            // Id 2 is taken to be the second movement of the batch, written into a fresh table.
            var second = Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 2 });
            var unknown = Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 99 });

            var movement = second.Values.Single();
            // A new movement has no Paid date, and Creation comes back equal to the Now-1 hour it
            // was written with.
            Assert.Equal((2L, 2L, 200L, 1, 10m, (DateTime?)Now.AddHours(-1), (DateTime?)null),
                (movement.Id, movement.AccountId, movement.OperationId, movement.Type, movement.Amount, movement.Creation, movement.Paid));
            Assert.True(unknown.Success);
            // Reading a missing movement succeeds with status NO_DATA_FOUND and no values.
            Assert.Equal((long)StatusCodeResult.NO_DATA_FOUND, unknown.StatusCode);
            Assert.Empty(unknown.Values);
        }

        [Fact]
        public void UpdateJunketsCommissionsMovements_changes_status_amount_and_paid_date()
        {
            new Module();
            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, 0, 50m, Now), Movement(2, 200, 1, 10m, Now) });

            // The update sends every field; only Status, Amount and Paid differ from the stored
            // row of movement 1.
            var updated = Movements.UpdateJunketsCommissionsMovements.Execute(new UpdateJunketsCommissionsMovementsInDto
            {
                Id = 1, AccountId = 1, FlyerId = 1, OperationId = 100, Type = 0, Status = 1, Amount = 55m, Creation = Now, Paid = Now.AddDays(1),
            });

            Assert.True(updated.Success);
            var first = Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 1 }).Values.Single();
            var second = Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 2 }).Values.Single();
            Assert.Equal((1, 55m, (DateTime?)Now.AddDays(1)), (first.Status, first.Amount, first.Paid));
            // Movement 2 keeps status 0, amount 10 and no Paid date, so the update touched only
            // its own row.
            Assert.Equal((0, 10m, (DateTime?)null), (second.Status, second.Amount, second.Paid));
        }

        [Fact]
        public void RemoveJunketsCommissionsMovements_deletes_the_row()
        {
            var db = new Module();
            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, 0, 50m, Now), Movement(2, 100, 1, 10m, Now) });

            var removed = Movements.RemoveJunketsCommissionsMovements.Execute(new RemoveJunketsCommissionsMovementsInDto { Id = 1 });

            Assert.True(removed.Success);
            // One row remains, and reading the removed id afterwards gives NO_DATA_FOUND while id
            // 2 still reads back.
            Assert.Equal(1, db.Count("junkets_commissions_movements"));
            Assert.Equal((long)StatusCodeResult.NO_DATA_FOUND, Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 1 }).StatusCode);
            Assert.Equal(2, Movements.GetJunketsCommissionsMovements.Execute(new GetJunketsCommissionsMovementsInDto { Id = 2 }).Values.Single().AccountId);
        }

        [Fact]
        public void HasVisitToday_is_true_only_for_a_visit_movement_of_the_account_after_the_date()
        {
            new Module();
            // Account 1 has only an Activity movement two hours ago; account 2 has Enrollment and
            // VARIABLE movements but no Activity one.
            Movements.AddJunketsCommissionsMovements.Execute(new[]
            {
                Movement(1, 100, CommissionType.Activity, 10m, Now.AddHours(-2)), Movement(2, 200, CommissionType.Enrollment, 50m, Now), Movement(2, 200, CommissionType.VARIABLE, 30m, Now),
            });
            bool HasVisit(long account, DateTime date) =>
                Movements.HasVisitToday.Execute(new HasVisitsTodayInDto { AccountId = account, VisitDate = date }).Values.Single().HasVisit;

            // Account 1's Activity movement at Now-2 hours falls after a date of Now-1 day but
            // before Now-1 hour, so only the first call finds it; account 2 finds none.
            Assert.True(HasVisit(1, Now.AddDays(-1)));
            Assert.False(HasVisit(1, Now.AddHours(-1)));
            Assert.False(HasVisit(2, Now.AddDays(-1)));
        }

        [Fact]
        public void GetJunketComissionsMovementsByOperationId_gives_the_operations_movements_and_NotFound_for_none()
        {
            new Module();
            // Operation 100 gets two movements of account 1 and operation 200 one of account 2.
            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, 0, 50m, Now), Movement(2, 200, 0, 70m, Now), Movement(1, 100, 1, 10m, Now) });

            var operation = Movements.GetJunketComissionsMovementsByOperationId.Execute(new GetJunketComissionsMovementsByOperationIdInDto { OperationId = 100 });
            var none = Movements.GetJunketComissionsMovementsByOperationId.Execute(new GetJunketComissionsMovementsByOperationIdInDto { OperationId = 300 });

            Assert.True(operation.Success);
            // The movements of operation 100 are expected in the order they were added, 50 then
            // 10.
            Assert.Equal(new[] { (100L, 1L, 50m), (100L, 1L, 10m) }, operation.Values.Select(m => (m.OperationId, m.AccountId, m.Amount)));
            Assert.True(none.Success);
            // An operation with no movements gives status NotFound with Success still true.
            Assert.Equal((long)StatusCodeResult.NotFound, none.StatusCode);
            Assert.Empty(none.Values);
        }

        [Fact]
        public void HasEnrolledMovement_is_true_once_the_account_has_an_enrollment_movement()
        {
            new Module();
            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 100, CommissionType.Activity, 10m, Now), Movement(2, 200, CommissionType.Enrollment, 50m, Now) });
            bool Enrolled(long account) => Movements.HasEnrolledMovement.Execute(new HasEnrolledMovementInDto { AccountId = account }).Values.Single().HasEnrolledMovement;
            // Read before account 1 has any Enrollment movement; its Activity movement alone does
            // not count.
            bool before = Enrolled(1);

            Movements.AddJunketsCommissionsMovements.Execute(new[] { Movement(1, 101, CommissionType.Enrollment, 50m, Now) });

            Assert.False(before);
            Assert.True(Enrolled(1));
            Assert.True(Enrolled(2));
        }

        [Fact]
        public void AddJunketsComissionsMovementsData_adds_a_pending_movement_worth_the_fixed_value_per_asked_commission()
        {
            var db = new Module();
            var (_, flyer) = Junket("J1");
            var (_, bare) = Junket("J2", withCommissions: false);

            // Asks for commission types 0 and 2 for account 7 on J1's flyer; account 7 is not in
            // ACCOUNTS, and the call still succeeds.
            var added = Movements.AddJunketsComissionsMovementsData.Execute(new AddJunketsComissionsMovementsDataInDto
            {
                AccountId = 7, FlyerId = flyer, OperationId = 100,
                Comissions = new[] { new AddJunketsComissionsMovementsDataComissionsInDto { Type = 0 }, new AddJunketsComissionsMovementsDataComissionsInDto { Type = 2 } },
            });
            // The same request on the flyer of J2, which has no commissions, finds no commission
            // to take a value from.
            var none = Movements.AddJunketsComissionsMovementsData.Execute(new AddJunketsComissionsMovementsDataInDto
            {
                AccountId = 7, FlyerId = bare, OperationId = 200, Comissions = new[] { new AddJunketsComissionsMovementsDataComissionsInDto { Type = 0 } },
            });

            Assert.True(added.Success);
            // Each asked type becomes one Pending movement worth that commission's fixed value:
            // type 0 gives 50 and type 2 gives 30, while type 1, not asked, is not written.
            Assert.Equal(new[] { (0, 50m, StatusComissionMovement.Pending, 7L, flyer), (2, 30m, StatusComissionMovement.Pending, 7L, flyer) }, Operation(100));
            Assert.False(none.Success);
            Assert.Equal((long)StatusCodeResult.Error, none.StatusCode);
            // Only the two movements of the first call exist, so the failed call wrote none.
            Assert.Equal(2, db.Count("junkets_commissions_movements"));
        }

        [Fact]
        public void ProcessCommissionsCustomerAndEnrolled_adds_enrollment_new_customer_and_one_visit_a_day()
        {
            var db = new Module();
            var (junket, flyer) = Junket("J1");
            // Account 1 was created an hour ago, after the junket started two days ago; account 2
            // thirty days ago, before it.
            Accounts(db, (1, Now.AddHours(-1)), (2, Now.AddDays(-30)));
            var process = Movements.ProcessCommissionsCustomerAndEnrolledInteractor;

            var fresh = process.Execute(new ProcessCommissionsCustomerAndEnrolledInDto { AccountId = 1, FirstFlyer = true, FlyerId = flyer, JunketId = junket, OperationId = 100 });
            var old = process.Execute(new ProcessCommissionsCustomerAndEnrolledInDto { AccountId = 2, FirstFlyer = true, FlyerId = flyer, JunketId = junket, OperationId = 200 });
            var again = process.Execute(new ProcessCommissionsCustomerAndEnrolledInDto { AccountId = 1, FirstFlyer = false, FlyerId = flyer, JunketId = junket, OperationId = 101 });

            Assert.True(fresh.Success);
            // The account created after the junket started gets all three types, worth 50, 10 and
            // 30.
            Assert.Equal(new[] { (0, 50m, 0, 1L, flyer), (1, 10m, 0, 1L, flyer), (2, 30m, 0, 1L, flyer) }, Operation(100));
            Assert.True(old.Success);
            // The account created before the junket started gets types 0 and 1 only, not the 30 of
            // type 2.
            Assert.Equal(new[] { (0, 50m, 0, 2L, flyer), (1, 10m, 0, 2L, flyer) }, Operation(200));
            Assert.True(again.Success);
            // A second call for account 1 the same day, with FirstFlyer false, adds no movement;
            // the total is 3 + 2 = 5.
            Assert.Empty(Operation(101));
            Assert.Equal(5, db.Count("junkets_commissions_movements"));
        }

        [Fact]
        public void ProcessJunketToAccount_stores_the_accounts_movements_nothing_for_a_second_visit_and_fails_when_the_junket_has_no_commission()
        {
            var db = new Module();
            var (junket, flyer) = Junket("J1");
            var (bareJunket, bareFlyer) = Junket("J2", withCommissions: false);
            Accounts(db, (1, Now.AddHours(-1)), (2, Now.AddHours(-1)));
            // This process comes from the processes controller, unlike the previous test's one on
            // the movements controller.
            var process = JunketsControllersManager.ProcessesController.ProcessJunketToAccountInteractor;

            var processed = process.Execute(new ProcessJunketToAccountInDto { AccountId = 1, FirstFlyer = true, FlyerId = flyer, JunketId = junket, OperationId = 100 });
            // Account 2 is on a junket with no commission, which fails with InvalidInput rather
            // than the Error that AddJunketsComissionsMovementsData gives for the same setup.
            var failed = process.Execute(new ProcessJunketToAccountInDto { AccountId = 2, FirstFlyer = true, FlyerId = bareFlyer, JunketId = bareJunket, OperationId = 200 });
            var again = process.Execute(new ProcessJunketToAccountInDto { AccountId = 1, FirstFlyer = false, FlyerId = flyer, JunketId = junket, OperationId = 101 });

            Assert.True(processed.Success);
            Assert.Equal(new[] { (0, 50m, 0, 1L, flyer), (1, 10m, 0, 1L, flyer), (2, 30m, 0, 1L, flyer) }, Operation(100));
            Assert.False(failed.Success);
            Assert.Equal((long)StatusCodeResult.InvalidInput, failed.StatusCode);
            Assert.True(again.Success);
            Assert.Empty(Operation(101));
            // Three rows, all from the first call: the failed call and the same-day repeat for
            // account 1 wrote none.
            Assert.Equal(3, db.Count("junkets_commissions_movements"));
        }
    }
}
