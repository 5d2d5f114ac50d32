/*
 * Holds one movement row of an operation; Status is an int matching StatusComissionMovement, where
 * 0 is Pending, and Paid stays null while no payment time is set.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    /// <summary>
    /// One commission movement of an operation.
    /// </summary>
    public class GetJunketComissionsMovementsByOperationIdOutDto
    {
        public long Id { get; set; }
        public long AccountId { get; set; }
        public long FlyerId { get; set; }
        public long OperationId { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public decimal Amount { get; set; }
        public DateTime Creation { get; set; }
        public DateTime? Paid { get; set; }
    }
}
