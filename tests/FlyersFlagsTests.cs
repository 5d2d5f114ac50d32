/*
 * Checks the flyer-flag link controller, where a link ties a flyer id to a flag id with a count
 * and is addressed by that pair. TwoFlyers builds a representative, a junket and two flyers so
 * that links point at real flyers. Flag ids are plain numbers. Only the last test also writes
 * FLAGS rows through the Module's Host, so the removal by flag type has rows to match. Each test
 * constructs a Module before anything else.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class FlyersFlagsTests
    {
        /// <summary>
        /// Captured once for the whole class, so the junket made by TwoFlyers runs from a day
        /// before to five days after this value.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        private static IJunketsFlyersFlagsController Flags => JunketsControllersManager.JunketsFlyersFlagsController;

        /// <summary>Two flyers (A, B) of one junket, made through the module.</summary>
        private static (long A, long B) TwoFlyers()
        {
            long representative = JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
                new AddJunketsRepresentativesInDto { Code = "R1", Name = "Rep", Status = true, Creation = Now, Update = Now }).Values.Single().Id;
            long junket = JunketsControllersManager.JunketsController.AddJunkets.Execute(new AddJunketsInDto
            {
                RepresentativeId = representative, Code = "J1", Name = "Junket", DateFrom = Now.AddDays(-1), DateTo = Now.AddDays(5), Creation = Now, Update = Now,
            }).Values.Single().Id;
            // Local function that closes over the junket id, so both flyers share one junket.
            long Flyer(string code) => JunketsControllersManager.JunketsFlyersController.AddFlyers.Execute(
                new AddFlyersInDto { JunketId = junket, Code = code, Creation = Now, Update = Now }).Values.Single().Id;
            return (Flyer("AAA1"), Flyer("BBB2"));
        }

        private static AddJunketsFlyersFlagsInDto Link(long flyerId, long flagId, int count = 1) =>
            new AddJunketsFlyersFlagsInDto { FlyerId = flyerId, FlagId = flagId, FlagCount = count };

        /// <summary>
        /// Ordered by flag id so comparisons do not depend on the order in which the controller
        /// returns links.
        /// </summary>
        private static (long FlagId, int FlagCount)[] Links(long flyerId) =>
            Flags.GetFlagsByFlyerId.Execute(new GetJunketsFlyersFlagsByFlyerIdInDto { FlyerId = flyerId })
                .Values.Select(v => (v.FlagId, v.FlagCount)).OrderBy(v => v.FlagId).ToArray();

        /// <summary>
        /// Null when the pair has no link, since SingleOrDefault yields null for an empty result.
        /// </summary>
        private static int? Count(long flyerId, long flagId) =>
            Flags.GetJunketsFlyersFlags.Execute(new GetJunketsFlyersFlagsInDto { FlyerId = flyerId, FlagId = flagId }).Values.SingleOrDefault()?.FlagCount;

        /// <summary>
        /// The empty batch still reports success, and the table count of 3 shows it added no row.
        /// </summary>
        [Fact]
        public void AddFlagsInteractor_stores_the_batch_and_an_empty_batch_stores_nothing()
        {
            var db = new Module();
            var (a, b) = TwoFlyers();

            var result = Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11, 1), Link(a, 12, 2), Link(b, 21, 3) });
            var empty = Flags.AddFlagsInteractor.Execute(new AddJunketsFlyersFlagsInDto[0]);

            Assert.True(result.Success);
            Assert.Equal(new[] { (11L, 1), (12L, 2) }, Links(a));
            Assert.Equal(new[] { (21L, 3) }, Links(b));
            Assert.True(empty.Success);
            Assert.Equal(3, db.Count("junkets_flyers_flags"));
        }

        /// <summary>
        /// The second batch's link to flag 11 repeats one already stored, so the batch fails with
        /// status code 10. The link to flag 12 from that same batch is not kept either, which means
        /// the batch is stored all or nothing.
        /// </summary>
        [Fact]
        public void AddFlagsInteractor_stores_nothing_of_a_batch_with_a_link_that_fails()
        {
            var db = new Module();
            var (a, _) = TwoFlyers();
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11) });

            var result = Flags.AddFlagsInteractor.Execute(new[] { Link(a, 12), Link(a, 11) });

            Assert.False(result.Success);
            Assert.Equal(10L, result.StatusCode);
            Assert.Equal(new[] { (11L, 1) }, Links(a));
        }

        /// <summary>
        /// Flag 12 is linked to both flyers with different counts, so the read for flyer a and flag
        /// 12 must give a's count 2, not b's 3.
        /// </summary>
        [Fact]
        public void GetJunketsFlyersFlags_gives_one_link_by_flyer_and_flag_with_its_count()
        {
            new Module();
            var (a, b) = TwoFlyers();
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11, 1), Link(a, 12, 2), Link(b, 12, 3) });

            var result = Flags.GetJunketsFlyersFlags.Execute(new GetJunketsFlyersFlagsInDto { FlyerId = a, FlagId = 12 });

            Assert.True(result.Success);
            var link = result.Values.Single();
            Assert.Equal((a, 12L, 2), (link.FlyerId, link.FlagId, link.FlagCount));
        }

        /// <summary>
        /// The update is keyed on the flyer and flag pair. Only (a, 12) takes the count 9, while
        /// a's other link and b's link to the same flag 12 keep 1 and 3.
        /// </summary>
        [Fact]
        public void UpdateFlagsInteractor_changes_the_links_count()
        {
            new Module();
            var (a, b) = TwoFlyers();
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11, 1), Link(a, 12, 2), Link(b, 12, 3) });

            var result = Flags.UpdateFlagsInteractor.Execute(new UpdateJunketsFlyersFlagsInDto { FlyerId = a, FlagId = 12, FlagCount = 9 });

            Assert.True(result.Success);
            Assert.Equal(9, Count(a, 12));
            Assert.Equal(1, Count(a, 11));
            Assert.Equal(3, Count(b, 12));
        }

        /// <summary>
        /// Flag 11 is linked to both flyers, and removing (a, 11) leaves b's link to it in place.
        /// </summary>
        [Fact]
        public void RemoveJunketsFlyersFlags_removes_that_link_and_keeps_the_flyers_others()
        {
            new Module();
            var (a, b) = TwoFlyers();
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11), Link(a, 12), Link(b, 11) });

            var result = Flags.RemoveJunketsFlyersFlags.Execute(new RemoveJunketsFlyersFlagsInDto { FlyerId = a, FlagId = 11 });

            Assert.True(result.Success);
            Assert.Equal(new[] { (12L, 1) }, Links(a));
            Assert.Equal(new[] { (11L, 1) }, Links(b));
        }

        /// <summary>
        /// A flyer with no links gives Success with status code 14 and no values, rather than a
        /// failure.
        /// </summary>
        [Fact]
        public void GetFlagsByFlyerId_lists_all_the_flyers_links_and_Warning_for_a_flyer_without_any()
        {
            new Module();
            var (a, b) = TwoFlyers();
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11, 1), Link(a, 12, 2) });

            var result = Flags.GetFlagsByFlyerId.Execute(new GetJunketsFlyersFlagsByFlyerIdInDto { FlyerId = a });
            var none = Flags.GetFlagsByFlyerId.Execute(new GetJunketsFlyersFlagsByFlyerIdInDto { FlyerId = b });

            Assert.True(result.Success);
            Assert.Equal(new[] { (a, 11L, 1), (a, 12L, 2) }, result.Values.Select(v => (v.FlyerId, v.FlagId, v.FlagCount)).OrderBy(v => v.FlagId));
            Assert.True(none.Success);
            Assert.Equal(14L, none.StatusCode);
            Assert.Empty(none.Values);
        }

        /// <summary>
        /// The FLAGS rows give flags 11 and 13 of flyer a, and flag 21 of flyer b, type 0, and give
        /// flag 12 type 1. Removing for flyer a drops its links to 11 and 13, keeps 12, and leaves
        /// b's type 0 link to 21 alone.
        /// </summary>
        [Fact]
        public void RemoveFlagsLinkedFlyer_removes_the_flyers_links_of_FL_TYPE_0_and_keeps_the_others()
        {
            var db = new Module();
            var (a, b) = TwoFlyers();
            db.Host($"INSERT INTO FLAGS VALUES (11, 0, {a}, 1), (12, 1, {a}, 1), (13, 0, {a}, 1), (21, 0, {b}, 1)");
            Flags.AddFlagsInteractor.Execute(new[] { Link(a, 11), Link(a, 12), Link(a, 13), Link(b, 21) });

            var result = Flags.RemoveFlagsLinkedFlyer.Execute(new RemoveFlagsLinkedFlyerInDto { FlyerId = a });

            Assert.True(result.Success);
            Assert.Equal(new[] { (12L, 1) }, Links(a));
            Assert.Equal(new[] { (21L, 1) }, Links(b));
        }
    }
}
