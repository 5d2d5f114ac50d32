/*
 * Exercises the commission and pending-commission controllers from JunketsControllersManager with
 * xUnit facts. Each fact first constructs a Module, then goes only through controller calls, apart
 * from row counts read back from the Module. Commission rows need a junket, so the Junket helper
 * adds a representative and then a junket, and Commission builds add requests over the shared
 * fixed period. Assertions hard-code ids such as 1, 2 and 3, so each test expects its ids to start
 * at 1 after the Module is built. That makes constructing the Module the first step every test
 * needs.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Enums;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class CommissionsTests
    {
        /// <summary>
        /// Fixed timestamps keep every stored and read-back value exact. From and To are the period
        /// given to each junket and commission, and Stamp fills the Creation and Update fields.
        /// </summary>
        private static readonly DateTime From = new DateTime(2026, 1, 10), To = new DateTime(2026, 1, 20), Stamp = new DateTime(2026, 1, 5, 9, 30, 0);

        /// <summary>
        /// Read from the manager on each access instead of being held in a field.
        /// </summary>
        private static IJunketsCommissionsController Commissions => JunketsControllersManager.JunketsCommissionsController;

        private static IJunketsCommissionsPendingController Pending => JunketsControllersManager.JunketsCommissionsPendingController;

        /// <summary>
        /// Adds a representative coded "R" plus the junket code, then a junket under it for the
        /// From to To period, and returns the new junket id. Single throws unless each add returns
        /// exactly one value, so a failed setup stops the test at this point.
        /// </summary>
        private static long Junket(string code)
        {
            long representative = JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
                new AddJunketsRepresentativesInDto { Code = "R" + code, Name = "Rep " + code, Status = true, Creation = Stamp, Update = Stamp }).Values.Single().Id;
            return JunketsControllersManager.JunketsController.AddJunkets.Execute(new AddJunketsInDto
            {
                RepresentativeId = representative, Code = code, Name = "Junket " + code, DateFrom = From, DateTo = To, Creation = Stamp, Update = Stamp,
            }).Values.Single().Id;
        }

        /// <summary>
        /// Type is a plain int, so callers may pass the CommissionType constants or raw numbers
        /// such as 0, 1 and 2.
        /// </summary>
        private static AddJunketsCommissionsInDto Commission(long junketId, int type, decimal fixedValue, decimal variableValue) => new AddJunketsCommissionsInDto
        {
            JunketId = junketId, Type = type, FixedValue = fixedValue, VariableValue = variableValue, DateFrom = From, DateTo = To, Creation = Stamp, Update = Stamp,
        };

        /// <summary>
        /// Reads the junket's commissions back and projects them into Row records. Record value
        /// equality lets Assert.Equal compare whole arrays element by element, in the order the
        /// controller returns them.
        /// </summary>
        private static Row[] ByJunket(long junketId) =>
            Commissions.GetJunketsCommissionsByJunketId.Execute(new GetJunketsCommissionsByJunketIdInDto { JunketId = junketId }).Values
                .Select(c => new Row(c.Id, c.Type, c.FixedValue, c.VariableValue, c.DateFrom, c.DateTo)).ToArray();

        private record Row(long Id, int Type, decimal FixedValue, decimal VariableValue, DateTime DateFrom, DateTime DateTo);

        /// <summary>
        /// A two-row batch goes in through one call. The expected types 0 and 1 show that
        /// CommissionType.NORMAL and EXTRA are stored as those numbers.
        /// </summary>
        [Fact]
        public void AddJunketsCommissions_stores_the_batch_of_a_junket()
        {
            var db = new Module();
            long junket = Junket("J1");

            var added = Commissions.AddJunketsCommissions.Execute(new[] { Commission(junket, CommissionType.NORMAL, 50m, 0m), Commission(junket, CommissionType.EXTRA, 10m, 2.5m) });

            Assert.True(added.Success);
            Assert.Equal(2, db.Count("junkets_commissions"));
            Assert.Equal(new[] { (0, 50m, 0m), (1, 10m, 2.5m) }, ByJunket(junket).Select(c => (c.Type, c.FixedValue, c.VariableValue)));
        }

        /// <summary>
        /// Ids 1 and 2 belong to the two rows of the batch, so Id 2 is the VARIABLE commission,
        /// which reads back with type 2. An unknown id still succeeds, but it carries No_Data and
        /// no values.
        /// </summary>
        [Fact]
        public void GetJunketsCommissions_reads_one_by_id_and_gives_No_Data_for_an_unknown_id()
        {
            new Module();
            long junket = Junket("J1");
            Commissions.AddJunketsCommissions.Execute(new[] { Commission(junket, CommissionType.NORMAL, 50m, 0m), Commission(junket, CommissionType.VARIABLE, 30m, 1.5m) });

            var second = Commissions.GetJunketsCommissions.Execute(new GetJunketsCommissionsInDto { Id = 2 });
            var unknown = Commissions.GetJunketsCommissions.Execute(new GetJunketsCommissionsInDto { Id = 99 });

            var commission = second.Values.Single();
            Assert.Equal((2L, junket, 2, 30m, 1.5m, From, To), (commission.Id, commission.JunketId, commission.Type, commission.FixedValue, commission.VariableValue, commission.DateFrom, commission.DateTo));
            Assert.True(unknown.Success);
            Assert.Equal((long)StatusCodeResult.No_Data, unknown.StatusCode);
            Assert.Empty(unknown.Values);
        }

        /// <summary>
        /// Only ids 1 and 2 are in the update batch, and row 3 must keep its added values, which
        /// shows each update touches just the row its own Id names. The requests carry no Creation,
        /// and JunketId stays the same.
        /// </summary>
        [Fact]
        public void UpdateJunketsCommissions_updates_each_row_of_the_batch_by_its_own_id()
        {
            new Module();
            long junket = Junket("J1");
            Commissions.AddJunketsCommissions.Execute(new[] { Commission(junket, 0, 50m, 0m), Commission(junket, 1, 10m, 0m), Commission(junket, 2, 30m, 0m) });

            var updated = Commissions.UpdateJunketsCommissions.Execute(new[]
            {
                new UpdateJunketsCommissionsInDto { Id = 1, JunketId = junket, Type = 2, FixedValue = 11m, VariableValue = 1.5m, DateFrom = From.AddDays(1), DateTo = To.AddDays(1), Update = Stamp.AddDays(1) },
                new UpdateJunketsCommissionsInDto { Id = 2, JunketId = junket, Type = 0, FixedValue = 22m, VariableValue = 0.5m, DateFrom = From.AddDays(2), DateTo = To.AddDays(2), Update = Stamp.AddDays(1) },
            });

            Assert.True(updated.Success);
            // Rows are expected in id order with the new type, amounts and shifted dates. For
            // example, row 1 goes from type 0, fixed 50 and variable 0 to type 2, 11 and 1.5.
            Assert.Equal(new[]
            {
                new Row(1, 2, 11m, 1.5m, From.AddDays(1), To.AddDays(1)),
                new Row(2, 0, 22m, 0.5m, From.AddDays(2), To.AddDays(2)),
                new Row(3, 2, 30m, 0m, From, To),
            }, ByJunket(junket));
        }

        /// <summary>
        /// After id 1 is removed, the table count drops from 2 to 1, a read of id 1 gives No_Data,
        /// and the junket's only remaining row is id 2.
        /// </summary>
        [Fact]
        public void RemoveJunketsCommissions_deletes_the_row()
        {
            var db = new Module();
            long junket = Junket("J1");
            Commissions.AddJunketsCommissions.Execute(new[] { Commission(junket, 0, 50m, 0m), Commission(junket, 1, 10m, 0m) });

            var removed = Commissions.RemoveJunketsCommissions.Execute(new RemoveJunketsCommissionsInDto { Id = 1 });

            Assert.True(removed.Success);
            Assert.Equal(1, db.Count("junkets_commissions"));
            Assert.Equal((long)StatusCodeResult.No_Data, Commissions.GetJunketsCommissions.Execute(new GetJunketsCommissionsInDto { Id = 1 }).StatusCode);
            Assert.Equal(2, ByJunket(junket).Single().Id);
        }

        /// <summary>
        /// Commissions of two junkets are interleaved in one batch. Ids 1 and 3 belong to the first
        /// junket, and id 2, with fixed 70, belongs to the second and must not appear in the
        /// result.
        /// </summary>
        [Fact]
        public void GetJunketsCommissionsByJunketId_gives_all_of_the_junkets_commissions_and_no_other()
        {
            new Module();
            long first = Junket("J1"), second = Junket("J2");
            Commissions.AddJunketsCommissions.Execute(new[] { Commission(first, 0, 50m, 0m), Commission(second, 0, 70m, 0m), Commission(first, 1, 0m, 0m) });

            var result = Commissions.GetJunketsCommissionsByJunketId.Execute(new GetJunketsCommissionsByJunketIdInDto { JunketId = first });

            Assert.True(result.Success);
            Assert.Equal(new[] { (1L, 50m), (3L, 0m) }, result.Values.Select(c => (c.Id, c.FixedValue)));
        }

        /// <summary>
        /// Of the first junket's rows, id 2 has both amounts at zero and is left out, while id 1
        /// (fixed 50) and id 3 (variable 2.5) stay. Id 4 belongs to the second junket and is left
        /// out, even though a flyer of that junket also exists.
        /// </summary>
        [Fact]
        public void GetCommissionsByFlyerId_gives_the_flyers_junket_commissions_with_a_positive_value()
        {
            new Module();
            long first = Junket("J1"), second = Junket("J2");
            Commissions.AddJunketsCommissions.Execute(new[]
            {
                Commission(first, 0, 50m, 0m), Commission(first, 1, 0m, 0m), Commission(first, 2, 0m, 2.5m), Commission(second, 0, 70m, 0m),
            });
            long flyer = JunketsControllersManager.JunketsFlyersController.AddFlyers.Execute(new AddFlyersInDto { JunketId = first, Code = "F1", Creation = Stamp, Update = Stamp }).Values.Single().Id;
            JunketsControllersManager.JunketsFlyersController.AddFlyers.Execute(new AddFlyersInDto { JunketId = second, Code = "F2", Creation = Stamp, Update = Stamp });

            var result = Commissions.GetCommissionsByFlyerId.Execute(new GetCommissionsByFlyerIdInDto { FlyerId = flyer });

            Assert.True(result.Success);
            Assert.Equal(new[] { (1L, 50m, 0m), (3L, 0m, 2.5m) }, result.Values.Select(c => (c.Id, c.FixedValue, c.VariableValue)));
        }

        /// <summary>
        /// One row is added before the one under test, so the returned id must be 2, not 1. The
        /// stored account and Datetime are then read back through the get call.
        /// </summary>
        [Fact]
        public void AddJunketsCommissionsPending_stores_one_and_returns_its_id()
        {
            var db = new Module();
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 10, Datetime = Stamp });

            var added = Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 20, Datetime = Stamp.AddHours(1) });

            Assert.True(added.Success);
            Assert.Equal(2, added.Values.Single().Id);
            Assert.Equal(2, db.Count("junkets_commissions_pending"));
            var stored = Pending.GetJunketsCommissionsPending.Execute(new GetJunketsCommissionsPendingInDto { Id = 2 }).Values.Single();
            Assert.Equal((20L, (DateTime?)Stamp.AddHours(1)), (stored.AccountId, stored.Datetime));
        }

        /// <summary>
        /// Unlike GetJunketsCommissions, an unknown id here reports NotFound rather than No_Data,
        /// still with Success true and no values.
        /// </summary>
        [Fact]
        public void GetJunketsCommissionsPending_reads_one_by_id_and_gives_NotFound_for_an_unknown_id()
        {
            new Module();
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 10, Datetime = Stamp });
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 20, Datetime = Stamp.AddHours(1) });

            var first = Pending.GetJunketsCommissionsPending.Execute(new GetJunketsCommissionsPendingInDto { Id = 1 });
            var unknown = Pending.GetJunketsCommissionsPending.Execute(new GetJunketsCommissionsPendingInDto { Id = 99 });

            var pending = first.Values.Single();
            Assert.Equal((1L, 10L, (DateTime?)Stamp), (pending.Id, pending.AccountId, pending.Datetime));
            Assert.True(unknown.Success);
            Assert.Equal((long)StatusCodeResult.NotFound, unknown.StatusCode);
            Assert.Empty(unknown.Values);
        }

        /// <summary>
        /// Only row 1 gets account 30 and a time one day later. The block read lists both rows in
        /// id order, so row 2 must still hold account 20 and Stamp.
        /// </summary>
        [Fact]
        public void UpdateJunketsCommissionsPending_changes_account_and_time()
        {
            new Module();
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 10, Datetime = Stamp });
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 20, Datetime = Stamp });

            var updated = Pending.UpdateJunketsCommissionsPending.Execute(new UpdateJunketsCommissionsPendingInDto { Id = 1, AccountId = 30, Datetime = Stamp.AddDays(1) });

            Assert.True(updated.Success);
            var block = Pending.GetBlockJunketsCommissionsPending.Execute().Values;
            Assert.Equal(new[] { (1L, 30L, (DateTime?)Stamp.AddDays(1)), (2L, 20L, (DateTime?)Stamp) }, block.Select(p => (p.Id, p.AccountId, p.Datetime)));
        }

        /// <summary>
        /// The get by id answers NotFound for the removed row 1, while row 2 is still readable with
        /// account 20.
        /// </summary>
        [Fact]
        public void RemoveJunketsCommissionsPending_deletes_the_row()
        {
            var db = new Module();
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 10, Datetime = Stamp });
            Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = 20, Datetime = Stamp });

            var removed = Pending.RemoveJunketsCommissionsPending.Execute(new RemoveJunketsCommissionsPendingInDto { Id = 1 });

            Assert.True(removed.Success);
            Assert.Equal(1, db.Count("junkets_commissions_pending"));
            Assert.Equal((long)StatusCodeResult.NotFound, Pending.GetJunketsCommissionsPending.Execute(new GetJunketsCommissionsPendingInDto { Id = 1 }).StatusCode);
            Assert.Equal(20, Pending.GetJunketsCommissionsPending.Execute(new GetJunketsCommissionsPendingInDto { Id = 2 }).Values.Single().AccountId);
        }

        /// <summary>
        /// The empty call is made before anything is added. Then 501 rows are added, with account i
        /// getting id i, so the block must hold ids 1 to 500 in ascending order, leave out id 501,
        /// and end with account 500.
        /// </summary>
        [Fact]
        public void GetBlockJunketsCommissionsPending_gives_at_most_500_lowest_id_first_and_NotFound_when_empty()
        {
            new Module();
            var empty = Pending.GetBlockJunketsCommissionsPending.Execute();
            for (int account = 1; account <= 501; account++)
            {
                Pending.AddJunketsCommissionsPending.Execute(new AddJunketsCommissionsPendingInDto { AccountId = account, Datetime = Stamp });
            }

            var block = Pending.GetBlockJunketsCommissionsPending.Execute();

            Assert.True(empty.Success);
            Assert.Equal((long)StatusCodeResult.NotFound, empty.StatusCode);
            Assert.True(block.Success);
            Assert.Equal(Enumerable.Range(1, 500).Select(i => (long)i), block.Values.Select(p => p.Id));
            Assert.Equal(500, block.Values.Last().AccountId);
        }
    }
}
