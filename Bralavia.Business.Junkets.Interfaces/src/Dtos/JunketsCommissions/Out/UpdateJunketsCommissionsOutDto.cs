/*
 * Returns a commission's fields after its update, mirroring UpdateJunketsCommissionsInDto field
 * for field; DateFrom and DateTo are non-nullable, so an open end cannot be written as null.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out
{
    /// <summary>
    /// Commission record as it stands after an update.
    /// </summary>
    public class UpdateJunketsCommissionsOutDto
    {
        public long Id { get; set; }
        public long JunketId { get; set; }
        public int Type { get; set; }
        public decimal FixedValue { get; set; }
        public decimal VariableValue { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
    }
}
