/*
 * Exercises the junkets controller against a fresh SQLite database per test: each test constructs
 * Module, which creates and registers the database, then reaches the controllers through the
 * static JunketsControllersManager. The private helpers add representatives, plain junkets and
 * junkets with commissions, all dated relative to one shared Now, and return generated ids that
 * later reads are compared against. Tests cover adding, reading, updating and existence checks,
 * the status each read gives for a missing row, filtered listing, the account-in-active-junket
 * check, and the SQL text the two report query builders produce.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class JunketsTests
    {
        /// <summary>
        /// Read once when the class is first used, so every test and helper shares the same
        /// instant; dates are offsets from it and are compared for exact equality after a round
        /// trip through the database, as with Now.AddDays(-3) in the GetJunketById test.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        private static IJunketsController Junkets => JunketsControllersManager.JunketsController;

        /// <summary>
        /// Adds an active, non-internal representative and returns its generated id; Single()
        /// throws if the call returns no value or more than one, so a failed add stops the test
        /// here instead of at a later assertion.
        /// </summary>
        private static long Representative(string code, string name) =>
            JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
                new AddJunketsRepresentativesInDto { Code = code, Name = name, Status = true, Internal = false, Creation = Now, Update = Now }).Values.Single().Id;

        /// <summary>
        /// Adds a junket spanning fromDays to toDays around Now, with the comment "c " plus the
        /// code; for example (rep, "J2", "Two", -3, 4) stores DateFrom Now-3 days, DateTo Now+4
        /// days and comment "c J2", which the GetJunketById test reads back.
        /// </summary>
        private static long Junket(long representativeId, string code, string name, int fromDays, int toDays) =>
            Junkets.AddJunkets.Execute(new AddJunketsInDto
            {
                RepresentativeId = representativeId, Code = code, Name = name, Comment = "c " + code,
                DateFrom = Now.AddDays(fromDays), DateTo = Now.AddDays(toDays), Creation = Now, Update = Now,
            }).Values.Single().Id;

        /// <summary>
        /// Builds AddJunketData input with one commission per fixed value, using the array index as
        /// Type and index plus 0.5 as VariableValue: values 50 and 10 give (0, 50, 0.5) and (1, 10,
        /// 1.5), and no values give an empty commission list.
        /// </summary>
        private static AddJunketDataInDto JunketData(long representativeId, string code, params decimal[] fixedValues) => new AddJunketDataInDto
        {
            RepresentativeId = representativeId, Code = code, Name = "Data " + code, DateFrom = Now.AddDays(-1), DateTo = Now.AddDays(3), Creation = Now, Update = Now,
            Commissions = fixedValues.Select((value, i) => new AddJunketDataCommissionInDto
                { Type = i, FixedValue = value, VariableValue = i + 0.5m, DateFrom = Now, DateTo = Now.AddDays(3), Creation = Now, Update = Now }).ToArray(),
        };

        [Fact]
        public void AddJunkets_stores_a_junket_for_its_representative_and_returns_its_id()
        {
            // Kept in a variable because Count reads the table straight from this test's database
            // file.
            var db = new Module();
            long first = Junket(Representative("100", "Grand"), "J1", "One", -1, 5);
            long other = Representative("200", "Other");

            var added = Junkets.AddJunkets.Execute(new AddJunketsInDto
                { RepresentativeId = other, Code = "J2", Name = "Two", DateFrom = Now, DateTo = Now.AddDays(2), Creation = Now, Update = Now });

            Assert.True(added.Success);
            long id = added.Values.Single().Id;
            Assert.NotEqual(first, id);
            var read = Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = id }).Values.Single();
            Assert.Equal(("J2", "Two", other), (read.Code, read.Name, read.RepresentativeId));
            // Two rows: J1 added through the helper and J2 just added; Count queries the table
            // directly rather than through the controller.
            Assert.Equal(2, db.Count("junkets"));
        }

        [Fact]
        public void GetJunketById_returns_the_junkets_fields_and_NoData_for_an_unknown_id()
        {
            new Module();
            long representative = Representative("100", "Grand");
            Junket(representative, "J1", "One", -1, 5);
            long id = Junket(representative, "J2", "Two", -3, 4);

            var found = Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = id });
            // 99 is taken as an id that neither of the two junkets in this fresh database
            // received.
            var unknown = Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = 99 });

            var junket = found.Values.Single();
            Assert.Equal((id, representative, "J2", "Two", "c J2"), (junket.Id, junket.RepresentativeId, junket.Code, junket.Name, junket.Comment));
            Assert.Equal((Now.AddDays(-3), Now.AddDays(4), Now), (junket.DateFrom, junket.DateTo, junket.Creation));
            // A missing id is not a failure: the call succeeds with status NoData and no values,
            // so callers tell it apart by the status or the count rather than by Success.
            Assert.True(unknown.Success);
            Assert.Equal((long)StatusCodeResult.NoData, unknown.StatusCode);
            Assert.Empty(unknown.Values);
        }

        [Fact]
        public void UpdateJunkets_changes_name_comment_and_dates_a_later_read_returns_and_a_failed_update_is_an_error()
        {
            new Module();
            long representative = Representative("100", "Grand");
            long id = Junket(representative, "J1", "One", -1, 5);
            long other = Junket(representative, "J2", "Two", -2, 2);

            var updated = Junkets.UpdateJunkets.Execute(new UpdateJunketsInDto
            {
                Id = id, RepresentativeId = representative, Code = "J1", Name = "One bis", Comment = "moved",
                DateFrom = Now.AddDays(1), DateTo = Now.AddDays(9), Creation = Now, Update = Now.AddHours(1),
            });

            // A later read returns the new name, comment, dates and the Update stamp given in the
            // request, while the other junket keeps its name.
            Assert.True(updated.Success);
            var read = Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = id }).Values.Single();
            Assert.Equal(("One bis", "moved", Now.AddDays(1), Now.AddDays(9), Now.AddHours(1)), (read.Name, read.Comment, read.DateFrom, read.DateTo, read.Update));
            Assert.Equal("Two", Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = other }).Values.Single().Name);

            // JU_NAME is NOT NULL: the update fails, and the answer says so.
            var failed = Junkets.UpdateJunkets.Execute(new UpdateJunketsInDto
                { Id = other, RepresentativeId = representative, Code = "J2", Name = null, DateFrom = Now, DateTo = Now.AddDays(2), Creation = Now, Update = Now });

            // The rejected update reports Error and leaves the stored name "Two" in place, so
            // nothing of it is written.
            Assert.False(failed.Success);
            Assert.Equal((long)StatusCodeResult.Error, failed.StatusCode);
            Assert.Equal("Two", Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = other }).Values.Single().Name);
        }

        [Fact]
        public void GetAllJunkets_filters_by_representative_junket_and_dates_newest_first()
        {
            new Module();
            // running spans Now-2 to Now+5 days under representative 100, ended spans Now-10 to
            // Now-1 days under representative 200, so the filters below can tell them apart.
            long running = Junket(Representative("100", "Grand"), "J1", "One", -2, 5);
            long ended = Junket(Representative("200", "Other"), "J2", "Two", -10, -1);
            // Keeps the ids in the order the controller returns them, so each Assert.Equal also
            // checks the ordering.
            long[] Ids(GetAllJunketsInDto filter) => Junkets.GetAllJunkets.Execute(filter).Values.Select(j => j.Id).ToArray();

            // With no filter both come back, running first: its DateFrom of Now-2 days is later
            // than ended's Now-10 days.
            Assert.Equal(new[] { running, ended }, Ids(new GetAllJunketsInDto()));
            Assert.Equal(new[] { ended }, Ids(new GetAllJunketsInDto { CodeRepresentative = "200" }));
            Assert.Equal(new[] { running }, Ids(new GetAllJunketsInDto { NameRepresentative = "Grand" }));
            Assert.Equal(new[] { ended }, Ids(new GetAllJunketsInDto { CodeJunket = "J2" }));
            Assert.Equal(new[] { running }, Ids(new GetAllJunketsInDto { NameJunket = "One" }));
            // The FilterDate cases fix the expected match for each pair of bounds against the two
            // spans, including bounds with DateTo left unset; a change to how FromDate or ToDate
            // compare dates shows up here.
            Assert.Equal(new[] { running }, Ids(new GetAllJunketsInDto { FilterDate = FilterDate.FromDate, DateFrom = Now }));
            Assert.Equal(new[] { ended }, Ids(new GetAllJunketsInDto { FilterDate = FilterDate.FromDate, DateFrom = Now.AddDays(-5), DateTo = Now }));
            Assert.Equal(new[] { running }, Ids(new GetAllJunketsInDto { FilterDate = FilterDate.ToDate, DateFrom = Now.AddDays(-5) }));
            Assert.Equal(new[] { ended }, Ids(new GetAllJunketsInDto { FilterDate = FilterDate.ToDate, DateFrom = Now.AddDays(-20), DateTo = Now.AddDays(-5) }));
            // Filters combine: representative 100 owns only J1, so asking for its J2 returns
            // nothing.
            Assert.Empty(Ids(new GetAllJunketsInDto { CodeRepresentative = "100", CodeJunket = "J2" }));
        }

        [Fact]
        public void GetAll_returns_every_junket_and_EmptyResponse_on_an_empty_table()
        {
            new Module();
            // Read before any junket exists: an empty table still succeeds, with status
            // EmptyResponse rather than the NoData a missing id gives.
            var empty = Junkets.GetAll.Execute();
            long representative = Representative("100", "Grand");
            Junket(representative, "J1", "One", -1, 5);
            Junket(representative, "J2", "Two", -3, 4);

            var all = Junkets.GetAll.Execute();

            Assert.True(empty.Success);
            Assert.Equal((long)StatusCodeResult.EmptyResponse, empty.StatusCode);
            Assert.Empty(empty.Values);
            Assert.True(all.Success);
            // Codes are sorted before comparing, so the test does not depend on the order GetAll
            // returns rows in.
            Assert.Equal(new[] { "J1", "J2" }, all.Values.Select(j => j.Code).OrderBy(c => c));
        }

        [Fact]
        public void ExistJunket_is_true_for_a_stored_code_and_false_for_another()
        {
            new Module();
            long representative = Representative("100", "Grand");
            Junket(representative, "J1", "One", -1, 5);
            Junket(representative, "J2", "Two", -3, 4);

            Assert.True(Junkets.ExistJunket.Execute(new ExistsJunketInDto { CodeJunket = "J2" }).Values.Single().Exist);
            Assert.False(Junkets.ExistJunket.Execute(new ExistsJunketInDto { CodeJunket = "J3" }).Values.Single().Exist);
        }

        [Fact]
        public void AddJunketData_stores_the_junket_with_its_commissions_and_a_taken_code_stores_nothing()
        {
            var db = new Module();
            long representative = Representative("100", "Grand");
            // J1 is added without commissions, so every commission row counted later comes from
            // AddJunketData.
            Junket(representative, "J1", "One", -1, 5);

            var added = Junkets.AddJunketData.Execute(JunketData(representative, "J2", 50m, 10m));
            var taken = Junkets.AddJunketData.Execute(JunketData(representative, "J1", 7m));

            Assert.True(added.Success);
            var data = Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = added.Values.Single().Id }).Values.Single();
            Assert.Equal("J2", data.Code);
            Assert.Equal(new[] { 50m, 10m }, data.Commissions.Select(c => c.FixedValue));
            Assert.False(taken.Success);
            Assert.Equal((long)StatusCodeResult.JunketCodeExists, taken.StatusCode);
            // Two junkets (J1 and J2) and two commissions (J2's 50 and 10): the rejected J1 call
            // with its commission of 7 wrote neither a junket nor a commission row.
            Assert.Equal((2, 2), (db.Count("junkets"), db.Count("junkets_commissions")));
        }

        [Fact]
        public void UpdateJunketData_changes_the_junket_and_its_commissions_and_one_without_commissions()
        {
            new Module();
            long representative = Representative("100", "Grand");
            long other = Representative("200", "Other");
            // J1 gets commissions 50 and 10; J2 with a single 5 shows that updating J1 leaves
            // another junket's commissions alone.
            long id = Junkets.AddJunketData.Execute(JunketData(representative, "J1", 50m, 10m)).Values.Single().Id;
            long kept = Junkets.AddJunketData.Execute(JunketData(representative, "J2", 5m)).Values.Single().Id;
            // The stored commissions are read back because the update identifies each one by its
            // Id and JunketId.
            var commissions = Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = id }).Values.Single().Commissions;

            // Moves the junket to representative 200 and sends each commission with FixedValue
            // plus one and VariableValue 3, so 50 and 10 are expected back as 51 and 11.
            var updated = Junkets.UpdateJunketData.Execute(new UpdateJunketsDataInDto
            {
                Id = id, RepresentativeId = other, Code = "J1", Name = "Changed", Comment = "new", DateFrom = Now, DateTo = Now.AddDays(8), Creation = Now, Update = Now,
                Commissions = commissions.Select(c => new UpdateJunketDataCommissionInDto
                    { Id = c.Id, JunketId = id, Type = c.Type, FixedValue = c.FixedValue + 1, VariableValue = 3m, DateFrom = c.DateFrom, DateTo = Now.AddDays(8), Creation = c.Creation, Update = Now }).ToArray(),
            });

            Assert.True(updated.Success);
            Assert.Equal(id, updated.Values.Single().Id);
            var read = Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = id }).Values.Single();
            // Representative.Code reading "200" shows GetJunketData joins in the representative
            // from the new RepresentativeId.
            Assert.Equal(("Changed", "new", Now.AddDays(8), "200"), (read.Name, read.Comment, read.DateTo, read.Representative.Code));
            Assert.Equal(new[] { (51m, 3m), (11m, 3m) }, read.Commissions.Select(c => (c.FixedValue, c.VariableValue)));
            Assert.Equal(5m, Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = kept }).Values.Single().Commissions.Single().FixedValue);

            // JunketData with no fixed values builds an empty commission list, so J3 has no
            // commission rows, and the update below sends an empty array to cover that case.
            long bare = Junkets.AddJunketData.Execute(JunketData(representative, "J3")).Values.Single().Id;
            var bareUpdated = Junkets.UpdateJunketData.Execute(new UpdateJunketsDataInDto
                { Id = bare, RepresentativeId = representative, Code = "J3", Name = "Bare", DateFrom = Now, DateTo = Now.AddDays(8), Creation = Now, Update = Now, Commissions = new UpdateJunketDataCommissionInDto[0] });

            Assert.True(bareUpdated.Success);
            Assert.Equal("Bare", Junkets.GetJunketById.Execute(new GetJunketByIdInDto { Id = bare }).Values.Single().Name);
        }

        [Fact]
        public void GetJunketData_returns_representative_commissions_and_flyers_and_NoDataFound_for_an_unknown_id()
        {
            new Module();
            long grand = Representative("100", "Grand");
            long id = Junkets.AddJunketData.Execute(JunketData(grand, "J1", 50m, 10m)).Values.Single().Id;
            // A second junket with its own flyer, so the flyer list can be checked to hold only
            // the asked junket's flyer.
            long other = Junkets.AddJunketData.Execute(JunketData(Representative("200", "Other"), "J2", 9m)).Values.Single().Id;
            var flyers = JunketsControllersManager.JunketsFlyersController.AddFlyers;
            flyers.Execute(new AddFlyersInDto { JunketId = id, Code = "FL1", Comment = "first", Creation = Now, Update = Now });
            flyers.Execute(new AddFlyersInDto { JunketId = other, Code = "FL2", Comment = "second", Creation = Now, Update = Now });

            var found = Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = id });
            var unknown = Junkets.GetJunketData.Execute(new GetJunketDataInDto { JunketId = 99 });

            var data = found.Values.Single();
            Assert.Equal(("J1", "Data J1", grand), (data.Code, data.Name, data.RepresentativeId));
            Assert.Equal((grand, "100", "Grand"), (data.Representative.Id, data.Representative.Code, data.Representative.Name));
            // The commission tuples follow JunketData's numbering: index as Type and index plus
            // 0.5 as VariableValue.
            Assert.Equal(new[] { (0, 50m, 0.5m), (1, 10m, 1.5m) }, data.Commissions.Select(c => (c.Type, c.FixedValue, c.VariableValue)));
            Assert.Equal(("FL1", "first"), (data.Flyers.Single().Code, data.Flyers.Single().Comment));
            Assert.True(unknown.Success);
            // GetJunketData reports a missing id as NoDataFound, a different status from
            // GetJunketById's NoData.
            Assert.Equal((long)StatusCodeResult.NoDataFound, unknown.StatusCode);
            Assert.Empty(unknown.Values);
        }

        [Fact]
        public void IsAccountCreatedInJunketActive_is_true_only_for_a_player_account_created_after_an_active_junket_started()
        {
            var db = new Module();
            long representative = Representative("100", "Grand");
            long active = Junket(representative, "J1", "One", -2, 5);
            long ended = Junket(representative, "J2", "Two", -9, -1);
            // Module.Date writes the stamps in the invariant yyyy-MM-dd HH:mm:ss.fffffff form;
            // after is Now-1 day, inside the active junket's span from Now-2 days, and before is
            // Now-3 days, ahead of its start.
            string after = Module.Date(Now.AddDays(-1)), before = Module.Date(Now.AddDays(-3));
            // 1 after the start, 2 before it, 3 a virtual cashier, 4 with holder level 0.
            db.Host($"INSERT INTO ACCOUNTS VALUES (1, 2, 1, 'A', '{after}'), (2, 2, 1, 'B', '{before}'), (3, 4, 1, 'C', '{after}'), (4, 2, 0, 'D', '{after}')");
            bool Check(long account, long junket) => Junkets.IsAccountCreatedInJunketActive.Execute(
                new IsAccountCreatedInJunketActiveInDto { AccountId = account, JunketId = junket }).Values.Single().IsAccountCreatedInJunketActive;

            Assert.True(Check(1, active));
            Assert.False(Check(2, active));
            Assert.False(Check(3, active));
            Assert.False(Check(4, active));
            Assert.False(Check(1, ended));
        }

        [Fact]
        public void GetQueryJunketByReportType_builds_each_report_with_the_filters_and_errors_on_another_type()
        {
            new Module();
            // Every field is set so each filter's fragment can be found in the generated SQL;
            // DateFrom falls at midnight and DateTo at 23:00, which shows in the rendered times.
            GetQueryJunketByReportTypeInDto Filter(ReportType type) => new GetQueryJunketByReportTypeInDto
            {
                ReportType = type, DateFrom = new DateTime(2024, 3, 5), DateTo = new DateTime(2024, 3, 9, 23, 0, 0),
                AccountDetails = "JCM_ACCOUNT_ID = 7", RepresentariveList = "1,2", JunketList = "3", ExcludeWithoutActivity = true,
            };

            // Each report type is paired with the GROUP BY clause it must produce, spacing
            // included, since Contains compares the text exactly.
            foreach (var (type, groupBy) in new[] { (ReportType.WorkingDay, "GROUP BY   JU_CODE, JU_NAME, [dbo].[Opening]"),
                (ReportType.Customer, "GROUP BY   JU_CODE, JU_NAME, JCM_ACCOUNT_ID"), (ReportType.Representative, "GROUP BY   JR_CODE, JR_NAME") })
            {
                var result = Junkets.GetQueryJunketByReportType.Execute(Filter(type));
                string query = result.Values.Single().Query;
                Assert.True(result.Success);
                Assert.Contains(groupBy, query);
                Assert.Contains("JCM_CREATION >= CAST('2024/03/05 00:00:00' AS DATETIME)", query);
                Assert.Contains("JCM_CREATION <= CAST('2024/03/09 23:00:00' AS DATETIME)", query);
                // AccountDetails, RepresentariveList and JunketList are inserted as given: the
                // condition after AND, and the lists inside IN (...).
                Assert.Contains("AND JCM_ACCOUNT_ID = 7", query);
                Assert.Contains("JU_REPRESENTATIVE_ID IN (1,2)", query);
                Assert.Contains("JU_ID IN (3)", query);
                Assert.DoesNotContain(" OR ", query);
            }
            // A DTO with only the report type leaves ExcludeWithoutActivity false, and the query
            // then holds an OR branch with the [dbo].[Opening](0,JCM_CREATION) IS NULL test.
            string withInactive = Junkets.GetQueryJunketByReportType.Execute(new GetQueryJunketByReportTypeInDto { ReportType = ReportType.Customer }).Values.Single().Query;
            Assert.Contains("   OR   ", withInactive);
            Assert.Contains("[dbo].[Opening](0,JCM_CREATION) IS NULL", withInactive);
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Under de-DE the "/" in a .NET custom date format becomes ".", so still finding the
            // slashes shows the dates are formatted independent of the current culture; the
            // finally block restores the culture for the tests that follow.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Contains("CAST('2024/03/05 00:00:00' AS DATETIME)", Junkets.GetQueryJunketByReportType.Execute(Filter(ReportType.Customer)).Values.Single().Query);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            // A report type outside the three handled above fails with Error and the message "No
            // where returned".
            var other = Junkets.GetQueryJunketByReportType.Execute(Filter((ReportType)9));
            Assert.False(other.Success);
            Assert.Equal((long)StatusCodeResult.Error, other.StatusCode);
            Assert.Equal("No where returned", other.Message);
        }

        [Fact]
        public void GetQueryJunketSel_carries_each_filter_and_the_date_condition_of_its_report_type()
        {
            new Module();
            // Filter values are passed already quoted, and the query embeds them as given after
            // each comparison sign.
            string Query(JunketReportType type, string dateTo) => Junkets.GetQueryJunketSel.Execute(new GetQueryJunketSelInDto
            {
                JunketReportType = type, RepresentativeCode = "'100'", RepresentativeName = "'Grand'", JunketCode = "'J1'", JunketName = "'One'",
                DateFrom = "'2024-01-01'", DateTo = dateTo,
            }).Values.Single().Query;

            // The commission report keeps junkets that end after DateFrom and start before DateTo,
            // that is, any junket overlapping the range.
            string commission = Query(JunketReportType.withCommissionDateToOrBlank, "'2024-02-01'");
            // The flyers report keeps junkets starting from DateFrom inclusive to DateTo
            // exclusive; with DateTo null there is no upper bound.
            string flyers = Query(JunketReportType.withFlyersFromDateParam, "'2024-02-01'");
            string open = Query(JunketReportType.withFlyersFromDateParam, null);

            foreach (string query in new[] { commission, flyers, open })
            {
                Assert.Contains("AND   JR_CODE = '100'", query);
                Assert.Contains("AND   JR_NAME = 'Grand'", query);
                Assert.Contains("AND   JU_CODE = 'J1'", query);
                Assert.Contains("AND   JU_NAME = 'One'", query);
                Assert.Contains("ORDER   BY JU_DATE_FROM DESC, JU_CODE, JR_CODE", query);
            }
            Assert.Contains("AND   JU_DATE_TO > '2024-01-01'", commission);
            Assert.Contains("AND   JU_DATE_FROM < '2024-02-01'", commission);
            Assert.Contains("AND   JU_DATE_FROM >= '2024-01-01'", flyers);
            Assert.Contains("AND   JU_DATE_FROM < '2024-02-01'", flyers);
            Assert.DoesNotContain("JU_DATE_FROM <", open);
            // An empty DTO adds no representative condition, so unset filters are left out of the
            // query.
            Assert.DoesNotContain("JR_CODE =", Junkets.GetQueryJunketSel.Execute(new GetQueryJunketSelInDto()).Values.Single().Query);
        }
    }
}
