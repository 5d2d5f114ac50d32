/*
 * Defines the inputs of the movement operations. Add, get and update each carry the full movement:
 * Int64 ids for the movement, account, flyer and operation, Int32 Type and Status, a Decimal
 * Amount, and nullable Creation and Paid times. Remove carries only the Id.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    public class AddJunketsCommissionsMovementsInDto
    {
        public Int64 Id { get; set; }
        public Int64 AccountId { get; set; }
        public Int64 FlyerId { get; set; }
        public Int64 OperationId { get; set; }
        public Int32 Type { get; set; }
        public Int32 Status { get; set; }
        /// <summary>
        /// Decimal keeps the amount exact in base ten, so sums avoid binary floating-point
        /// rounding.
        /// </summary>
        public Decimal Amount { get; set; }
        /// <summary>
        /// Nullable, so an unset time stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Creation { get; set; }
        public DateTime? Paid { get; set; }
    }

    public class GetJunketsCommissionsMovementsInDto
    {
        public Int64 Id { get; set; }
        public Int64 AccountId { get; set; }
        public Int64 FlyerId { get; set; }
        public Int64 OperationId { get; set; }
        public Int32 Type { get; set; }
        public Int32 Status { get; set; }
        public Decimal Amount { get; set; }
        public DateTime? Creation { get; set; }
        public DateTime? Paid { get; set; }
    }

    public class RemoveJunketsCommissionsMovementsInDto
    {
        public Int64 Id { get; set; }
    }

    public class UpdateJunketsCommissionsMovementsInDto
    {
        public Int64 Id { get; set; }
        public Int64 AccountId { get; set; }
        public Int64 FlyerId { get; set; }
        public Int64 OperationId { get; set; }
        public Int32 Type { get; set; }
        public Int32 Status { get; set; }
        public Decimal Amount { get; set; }
        public DateTime? Creation { get; set; }
        public DateTime? Paid { get; set; }
    }
}
