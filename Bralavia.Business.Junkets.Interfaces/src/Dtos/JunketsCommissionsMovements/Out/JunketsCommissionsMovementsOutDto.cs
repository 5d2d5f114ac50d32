/*
 * Defines movement outputs. Add returns only the new Id, while get and update return every
 * movement field with the same types as the inputs.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    public class AddJunketsCommissionsMovementsOutDto
    {
        public Int64 Id { get; set; }
    }

    /// <summary>
    /// Type and Status are stored as plain Int32 values.
    /// </summary>
    public class GetJunketsCommissionsMovementsOutDto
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

    /// <summary>
    /// Has the same fields and types as the update input DTO, so it can be filled field for field
    /// from it.
    /// </summary>
    public class UpdateJunketsCommissionsMovementsOutDto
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
