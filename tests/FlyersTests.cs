/*
 * Covers the flyer controller: adding, reading, updating and removing flyers, the combined
 * flyer-and-flag update, code lookup and generation, the report query text, and the reads that
 * give a flyer's claim status for an account. Helpers add a new representative and junket per call
 * with a period set relative to Now, add flyers whose comment is derived from their code, and link
 * flags through the flag controller. FLAGS, ACCOUNT_FLAGS and PROMOTIONS rows are written with the
 * Module's Host where a test needs them. Those writes come after the flyers they name exist,
 * because the inserted rows carry the flyer ids the helpers return.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class FlyersTests
    {
        /// <summary>
        /// Characters a generated code may contain. The generation test checks every character of a
        /// long code against this set and adds one flyer per character except 'Q'.
        /// </summary>
        private const string Alphabet = "0123456789ABCDEFLJKMNPQRTUVWXYZ";
        private static readonly DateTime Now = DateTime.Now;

        private static IJunketsFlyersController Flyers => JunketsControllersManager.JunketsFlyersController;

        /// <summary>A junket of a new representative, running from Now + fromDays to Now + toDays.</summary>
        private static long Junket(string code, int fromDays, int toDays)
        {
            long representative = JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
                new AddJunketsRepresentativesInDto { Code = "R" + code, Name = "Rep " + code, Status = true, Creation = Now, Update = Now }).Values.Single().Id;
            return JunketsControllersManager.JunketsController.AddJunkets.Execute(new AddJunketsInDto
            {
                RepresentativeId = representative, Code = code, Name = "Junket " + code,
                DateFrom = Now.AddDays(fromDays), DateTo = Now.AddDays(toDays), Creation = Now, Update = Now,
            }).Values.Single().Id;
        }

        /// <summary>
        /// Adds a flyer with an optional promotion and reuse setting, and a comment of "comment "
        /// plus the code. Later tests compare that comment to tell whether an update changed the
        /// flyer.
        /// </summary>
        private static long Flyer(long junketId, string code, long? promotionId = null, bool allowReuse = false) =>
            Flyers.AddFlyers.Execute(new AddFlyersInDto
            {
                JunketId = junketId, Code = code, PromotionId = promotionId, AllowReuse = allowReuse, Comment = "comment " + code, Creation = Now, Update = Now,
            }).Values.Single().Id;

        /// <summary>
        /// Asserts success inside the helper, so a link that cannot be stored fails the test during
        /// setup. Each flag gets a count of 1.
        /// </summary>
        private static void Link(long flyerId, params long[] flagIds) =>
            Assert.True(JunketsControllersManager.JunketsFlyersFlagsController.AddFlagsInteractor.Execute(
                flagIds.Select(flagId => new AddJunketsFlyersFlagsInDto { FlyerId = flyerId, FlagId = flagId, FlagCount = 1 })).Success);

        private static long[] LinkedFlags(long flyerId) =>
            JunketsControllersManager.JunketsFlyersFlagsController.GetFlagsByFlyerId.Execute(new GetJunketsFlyersFlagsByFlyerIdInDto { FlyerId = flyerId })
                .Values.Select(v => v.FlagId).OrderBy(id => id).ToArray();

        /// <summary>
        /// Null for an unknown or removed id, because SingleOrDefault gives the default when Values
        /// is empty.
        /// </summary>
        private static GetJunketsFlyersByIdOutDto Read(long id) =>
            Flyers.GetFlyersById.Execute(new GetJunketsFlyersByIdInDto { Id = id }).Values.SingleOrDefault();

        /// <summary>
        /// Only the first request sets NumCreated. The second must still succeed and receive a
        /// different id, and the read-back shows it under its own code and junket.
        /// </summary>
        [Fact]
        public void AddFlyers_stores_a_flyer_of_the_junket_and_returns_its_new_id()
        {
            var db = new Module();
            long junket = Junket("J1", -1, 5);

            var first = Flyers.AddFlyers.Execute(new AddFlyersInDto { JunketId = junket, Code = "AAA1", NumCreated = 100, Creation = Now, Update = Now });
            var second = Flyers.AddFlyers.Execute(new AddFlyersInDto { JunketId = junket, Code = "BBB2", Creation = Now, Update = Now });

            Assert.True(second.Success);
            Assert.NotEqual(first.Values.Single().Id, second.Values.Single().Id);
            Assert.Equal(2, db.Count("junkets_flyers"));
            var read = Read(second.Values.Single().Id);
            Assert.Equal(("BBB2", junket), (read.Code, read.JunketId));
        }

        /// <summary>
        /// PROMOTIONS rows are inserted before a flyer refers to promotion 7. A flyer without a
        /// promotion reads back with PromotionId 0, not null, and a null name.
        /// </summary>
        [Fact]
        public void GetFlyersById_gives_the_promotion_name_and_promotion_0_when_it_has_none()
        {
            var db = new Module();
            db.Host("INSERT INTO PROMOTIONS (PM_PROMOTION_ID, PM_NAME) VALUES (7, 'Promo Seven'), (8, 'Promo Eight')");
            long junket = Junket("J1", -1, 5);
            long promoted = Flyer(junket, "AAA1", promotionId: 7);
            long plain = Flyer(junket, "BBB2");

            var result = Flyers.GetFlyersById.Execute(new GetJunketsFlyersByIdInDto { Id = promoted });

            Assert.True(result.Success);
            var flyer = result.Values.Single();
            Assert.Equal((promoted, "AAA1", 7L, "Promo Seven"), (flyer.Id, flyer.Code, flyer.PromotionId.Value, flyer.PromotionName));
            var other = Read(plain);
            Assert.Equal(("BBB2", 0L, null), (other.Code, other.PromotionId.Value, other.PromotionName));
        }

        /// <summary>
        /// Every updated field is read back on the changed flyer, and the other flyer keeps its
        /// original comment.
        /// </summary>
        [Fact]
        public void UpdateFlyers_changes_the_settings_a_later_read_returns()
        {
            new Module();
            long junket = Junket("J1", -1, 5);
            long kept = Flyer(junket, "AAA1");
            long changed = Flyer(junket, "BBB2");

            var result = Flyers.UpdateFlyers.Execute(new UpdateJunketsFlyersInDto
            {
                Id = changed, JunketId = junket, Code = "BBB2", NumCreated = 50, AllowReuse = true, Comment = "changed",
                PrintVoucher = true, TitleVoucher = "Title", Update = Now,
            });

            Assert.True(result.Success);
            var read = Read(changed);
            Assert.Equal((50, true, "changed", true, "Title"), (read.NumCreated.Value, read.AllowReuse, read.Comment, read.PrintVoucher, read.TitleVoucher));
            Assert.Equal("comment AAA1", Read(kept).Comment);
        }

        /// <summary>
        /// After removal, Read gives null and the junket's flyer list holds only the kept id.
        /// </summary>
        [Fact]
        public void RemoveJunketsFlyers_removes_only_that_flyer()
        {
            new Module();
            long junket = Junket("J1", -1, 5);
            long removed = Flyer(junket, "AAA1");
            long kept = Flyer(junket, "BBB2");

            var result = Flyers.RemoveJunketsFlyers.Execute(new RemoveJunketsFlyersInDto { Id = removed });

            Assert.True(result.Success);
            Assert.Null(Read(removed));
            Assert.Equal(new[] { kept }, Flyers.GetFlyersToJunket.Execute(new GetFlyersByJunketIdInDto { JunketId = junket }).Values.Select(f => f.Id));
        }

        /// <summary>
        /// The flyer is linked to 11 (type 0) and 12 (type 1), and flag 13 is type 0 but not
        /// linked. Requesting only 13 leaves 12 and 13: the type 0 link 11 goes, the type 1 link
        /// stays, and the requested flag is added. The other flyer's type 0 link 21 is untouched.
        /// </summary>
        [Fact]
        public void UpdateJunketsAndFlags_changes_the_flyer_and_replaces_its_type_0_flags_with_the_requests()
        {
            var db = new Module();
            long junket = Junket("J1", -1, 5);
            long flyer = Flyer(junket, "AAA1");
            long other = Flyer(junket, "BBB2");
            db.Host($"INSERT INTO FLAGS VALUES (11, 0, {flyer}, 1), (12, 1, {flyer}, 1), (13, 0, {flyer}, 1), (21, 0, {other}, 1)");
            Link(flyer, 11, 12);
            Link(other, 21);

            var result = Flyers.UpdateJunketsAndFlags.Execute(new UpdateFlyerAndFlagsInDto
            {
                Id = flyer, JunketId = junket, Code = "AAA1", Comment = "new", Update = Now,
                Flags = new[] { new AddJunketsFlyersFlagsInDto { FlyerId = flyer, FlagId = 13, FlagCount = 5 } },
            });

            Assert.True(result.Success);
            Assert.Equal("new", Read(flyer).Comment);
            Assert.Equal(new long[] { 12, 13 }, LinkedFlags(flyer));
            Assert.Equal(new long[] { 21 }, LinkedFlags(other));
        }

        /// <summary>
        /// The expected status code is 1. The comment still reads "comment AAA1" and both links
        /// remain, so the flyer update and the removal of link 11 are undone along with the failed
        /// add.
        /// </summary>
        [Fact]
        public void UpdateJunketsAndFlags_keeps_flyer_and_flags_when_a_flag_cannot_be_added()
        {
            var db = new Module();
            long flyer = Flyer(Junket("J1", -1, 5), "AAA1");
            db.Host($"INSERT INTO FLAGS VALUES (11, 0, {flyer}, 1), (12, 1, {flyer}, 1)");
            Link(flyer, 11, 12);

            // Flag 12 (FL_TYPE 1) stays linked, so adding it again fails after the update and the removal ran.
            var result = Flyers.UpdateJunketsAndFlags.Execute(new UpdateFlyerAndFlagsInDto
            {
                Id = flyer, Code = "AAA1", Comment = "new", Update = Now,
                Flags = new[] { new AddJunketsFlyersFlagsInDto { FlyerId = flyer, FlagId = 12, FlagCount = 5 } },
            });

            Assert.False(result.Success);
            Assert.Equal(1L, result.StatusCode);
            Assert.Equal("comment AAA1", Read(flyer).Comment);
            Assert.Equal(new long[] { 11, 12 }, LinkedFlags(flyer));
        }

        /// <summary>
        /// J2 ran from ten to five days before Now, so its code OLD1 counts as stored, but not as
        /// belonging to an active junket.
        /// </summary>
        [Fact]
        public void ExistCodeFlyer_finds_stored_codes_and_with_IsActiveJunket_only_those_of_an_active_junket()
        {
            new Module();
            Flyer(Junket("J1", -1, 5), "ACT1");
            Flyer(Junket("J2", -10, -5), "OLD1");
            bool Exists(string code, bool active = false) =>
                Flyers.ExistCodeFlyer.Execute(new ExistCodeFlyerInDto { Code = code, IsActiveJunket = active }).Values.Single().Exists;

            Assert.True(Exists("ACT1"));
            Assert.True(Exists("OLD1"));
            Assert.False(Exists("NONE"));
            Assert.True(Exists("ACT1", active: true));
            Assert.False(Exists("OLD1", active: true));
        }

        /// <summary>
        /// With prefix "jk", sufix "x" and length 4, the middle is one character. Thirty of the 31
        /// alphabet characters are already taken, so JKQX is the only answer, and it comes back in
        /// upper case from lower-case input. Length 10 leaves seven middle characters, all drawn
        /// from the alphabet.
        /// </summary>
        [Fact]
        public void GenerateUniqueCode_gives_prefix_middle_sufix_of_the_length_in_upper_case_and_never_a_stored_code()
        {
            new Module();
            long junket = Junket("J1", -1, 5);
            // Every one-character middle but 'Q' is taken; codes compare without case, as on SQL Server.
            foreach (char c in Alphabet.Where(c => c != 'Q')) Flyer(junket, "JK" + c + "X");

            var free = Flyers.GenerateUniqueCode.Execute(new GenerateUniqueCodeInDto { Prefix = "jk", Sufix = "x", Lenght = 4 });
            string code = Flyers.GenerateUniqueCode.Execute(new GenerateUniqueCodeInDto { Prefix = "jk", Sufix = "x", Lenght = 10 }).Values.Single().Code;

            Assert.True(free.Success);
            Assert.Equal("JKQX", free.Values.Single().Code);
            Assert.Equal(10, code.Length);
            Assert.StartsWith("JK", code);
            Assert.EndsWith("X", code);
            Assert.All(code, c => Assert.Contains(c, Alphabet));
            // No room for a middle, and "JKQX" is now taken: an error, not an endless redraw.
            Flyer(junket, "JKQX");
            // Running on a task with a ten-second wait turns a call that never returns into a
            // failed assertion instead of a stuck test run.
            var full = System.Threading.Tasks.Task.Run(() => Flyers.GenerateUniqueCode.Execute(new GenerateUniqueCodeInDto { Prefix = "JKQ", Sufix = "X", Lenght = 4 }));
            Assert.True(full.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(full.Result.Success);
            Assert.Empty(full.Result.Values);
        }

        /// <summary>
        /// Flyer CCC3 of another junket is left out. A junket without flyers gives Success with
        /// status code 9 and no values.
        /// </summary>
        [Fact]
        public void GetFlyersToJunket_lists_the_junkets_flyers_and_NotFound_for_a_junket_without_any()
        {
            new Module();
            long junket = Junket("J1", -1, 5);
            long first = Flyer(junket, "AAA1");
            long second = Flyer(junket, "BBB2");
            Flyer(Junket("J2", -1, 5), "CCC3");
            long empty = Junket("J3", -1, 5);

            var result = Flyers.GetFlyersToJunket.Execute(new GetFlyersByJunketIdInDto { JunketId = junket });
            var none = Flyers.GetFlyersToJunket.Execute(new GetFlyersByJunketIdInDto { JunketId = empty });

            Assert.Equal(new[] { (first, "AAA1", "comment AAA1"), (second, "BBB2", "comment BBB2") },
                result.Values.Select(f => (f.Id, f.Code, f.Comment)).OrderBy(f => f.Id));
            Assert.True(none.Success);
            Assert.Equal(9L, none.StatusCode);
            Assert.Empty(none.Values);
        }

        /// <summary>
        /// Removing flyer BBB2 keeps its link to flag 21, yet the combined read for that flyer
        /// answers status code 9 with no values. So that read depends on the flyer row, not on the
        /// links alone.
        /// </summary>
        [Fact]
        public void GetJunketFlyersAndFlags_gives_one_flyer_with_its_flags_and_NotFound_for_a_removed_flyer_whose_flags_stay()
        {
            new Module();
            long junket = Junket("J1", -1, 5);
            long flyer = Flyer(junket, "AAA1");
            long other = Flyer(junket, "BBB2");
            Link(flyer, 11, 12);
            Link(other, 21);

            var result = Flyers.GetJunketFlyersAndFlags.Execute(new GetJunketFlyersAndFlagsInDto { FlyerId = flyer });

            Assert.True(result.Success);
            var value = result.Values.Single();
            Assert.Equal((flyer, "AAA1"), (value.Id, value.Code));
            Assert.Equal(new long[] { 11, 12 }, value.JunketsFlyersFlags.Select(f => f.FlagId).OrderBy(id => id));

            Assert.True(Flyers.RemoveJunketsFlyers.Execute(new RemoveJunketsFlyersInDto { Id = other }).Success);
            var removed = Flyers.GetJunketFlyersAndFlags.Execute(new GetJunketFlyersAndFlagsInDto { FlyerId = other });

            Assert.Equal(new long[] { 21 }, LinkedFlags(other));
            Assert.True(removed.Success);
            Assert.Equal(9L, removed.StatusCode);
            Assert.Empty(removed.Values);
        }

        /// <summary>
        /// Non-numeric and empty entries are dropped from each list: "1, x, 2" becomes IN (1, 2)
        /// and "3,,y" becomes IN (3). The single quote in O'K is doubled inside the literal. The
        /// query also carries FL_RELATED_TYPE = 1, though the request sets no type.
        /// </summary>
        [Fact]
        public void GetQueryJunketsFlyersReport_gives_the_sql_with_the_filters_and_drops_non_numeric_ids()
        {
            new Module();

            var result = Flyers.GetQueryJunketsFlyersReport.Execute(new GetQueryJunketsFlyersReportInDto
            {
                ListRepresentatives = "1, x, 2", ListJunkets = "3,,y", FlyerCode = "O'K",
            });

            string query = result.Values.Single().Query;
            Assert.True(result.Success);
            Assert.Contains("JU_REPRESENTATIVE_ID IN (1, 2)", query);
            Assert.Contains("JU_ID IN (3)", query);
            Assert.Contains("JF_CODE = 'O''K'", query);
            Assert.Contains("FL_RELATED_TYPE = 1", query);
        }

        /// <summary>
        /// Both SAME flyers have a type 1 flag, but only the junket running from a day before to
        /// five days after Now covers the requested instant. So the active flyer with flag 11 comes
        /// back as Pending with status code 0. NOFL's junket is current but has no flag, which
        /// gives status code 9 and no values.
        /// </summary>
        [Fact]
        public void GetJunketFlyerByJunketCode_gives_the_flagged_flyer_of_the_junket_covering_the_period_or_NotFound()
        {
            var db = new Module();
            long active = Flyer(Junket("J1", -1, 5), "SAME");
            long past = Flyer(Junket("J2", -10, -5), "SAME");
            Flyer(Junket("J3", -1, 5), "NOFL");
            db.Host($"INSERT INTO FLAGS VALUES (11, 1, {active}, 1), (21, 1, {past}, 1)");
            GetJunketFlyerByJunketCodeInDto Request(string code) => new GetJunketFlyerByJunketCodeInDto { Code = code, DateFrom = Now, DateTo = Now, FlyerType = 1 };

            var found = Flyers.GetJunketFlyerByJunketCode.Execute(Request("SAME"));
            var none = Flyers.GetJunketFlyerByJunketCode.Execute(Request("NOFL"));

            var flyer = found.Values.Single();
            Assert.Equal((active, 11, FlyerStatus.Pending, 0L), (flyer.Id, flyer.FlagId, flyer.Status, found.StatusCode));
            Assert.True(none.Success);
            Assert.Equal(9L, none.StatusCode);
            Assert.Empty(none.Values);
        }

        /// <summary>
        /// The ACCOUNT_FLAGS row for flag 11 belongs to account 600, not the requesting account
        /// 500. The result still carries 500 as AccountId, together with the flyer's junket, flag
        /// 11, promotion 7 and reuse setting, FirstFlyer false and status Pending.
        /// </summary>
        [Fact]
        public void GetJunketFlyerData_gives_the_flyers_data_not_first_and_Pending()
        {
            var db = new Module();
            long junket = Junket("J1", -1, 5);
            long flyer = Flyer(junket, "AAA1", promotionId: 7, allowReuse: true);
            long other = Flyer(junket, "BBB2");
            db.Host($"INSERT INTO FLAGS VALUES (11, 1, {flyer}, 1), (21, 1, {other}, 1); INSERT INTO ACCOUNT_FLAGS VALUES (11, 600, 1)");

            var result = Flyers.GetJunketFlyerData.Execute(new GetJunketFlyerDataInDto { AccountId = 500, FlyerCode = "AAA1", DateFrom = Now, DateTo = Now, FlagType = 1 });

            Assert.True(result.Success);
            var data = result.Values.Single();
            Assert.Equal((flyer, "AAA1", 500L, junket, 11, 7L, true), (data.FlyerId, data.FlyerCode, data.AccountId, data.JunketId, data.FlagId, data.PromotionId.Value, data.Reusable));
            Assert.False(data.FirstFlyer);
            Assert.Equal(FlyerStatus.Pending, data.Status);
        }

        /// <summary>
        /// Account 500 holds flag 11 of a current junket, so AAA1 is Claimed. OLD1's junket is
        /// over, so that flyer is Expired for account 501. An unknown code still yields one value,
        /// with status Pending.
        /// </summary>
        [Fact]
        public void GetJunketFlyerData_is_Claimed_when_the_account_holds_a_valid_flyer_flag_and_Expired_when_the_junket_is_over()
        {
            var db = new Module();
            long flyer = Flyer(Junket("J1", -1, 5), "AAA1");
            long old = Flyer(Junket("J2", -10, -5), "OLD1");
            db.Host($"INSERT INTO FLAGS VALUES (11, 1, {flyer}, 1), (21, 1, {old}, 1); INSERT INTO ACCOUNT_FLAGS VALUES (11, 500, 1)");
            FlyerStatus Status(long account, string code) => Flyers.GetJunketFlyerData.Execute(
                new GetJunketFlyerDataInDto { AccountId = account, FlyerCode = code, DateFrom = Now, DateTo = Now, FlagType = 1 }).Values.Single().Status;

            Assert.Equal(FlyerStatus.Claimed, Status(500, "AAA1"));
            Assert.Equal(FlyerStatus.Expired, Status(501, "OLD1"));
            Assert.Equal(FlyerStatus.Pending, Status(501, "NONE"));
        }

        /// <summary>
        /// Account 500 holds flag 11 of the current junket with 1 in the last column and gets true.
        /// Account 501 holds the same flag with 2 there and gets false. Account 502 holds flag 21
        /// of the past junket and also gets false.
        /// </summary>
        [Fact]
        public void AccountHasValidFlyerFlag_is_true_for_a_held_flag_of_a_current_junket_and_false_when_canceled()
        {
            var db = new Module();
            long flyer = Flyer(Junket("J1", -1, 5), "AAA1");
            long old = Flyer(Junket("J2", -10, -5), "OLD1");
            db.Host($"INSERT INTO FLAGS VALUES (11, 1, {flyer}, 1), (21, 1, {old}, 1); " +
                    "INSERT INTO ACCOUNT_FLAGS VALUES (11, 500, 1), (11, 501, 2), (21, 502, 1)");
            bool HasFlag(long account) => Flyers.AccountHasValidFlyerFlag.Execute(
                new AccountHasValidFlyerFlagInDto { AccountId = account, DateFrom = Now, DateTo = Now, AddCurrent = true }).Values.Single().HasFlag;

            Assert.True(HasFlag(500));
            Assert.False(HasFlag(501));
            Assert.False(HasFlag(502));
        }
    }
}
