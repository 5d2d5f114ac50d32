/*
 * Holds one commission row of UpdateJunketsDataInDto.Commissions, with the same fields as
 * AddJunketDataCommissionInDto; Id and JunketId default to 0 when the caller leaves them unset.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// One commission of a junket updated through UpdateJunketData.
    /// </summary>
    public class UpdateJunketDataCommissionInDto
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
