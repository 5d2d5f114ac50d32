using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out
{
    /// <summary>
    /// One commission of a flyer's junket, with the amount to record.
    /// </summary>
    public class GetCommissionsByFlyerIdOutDto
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
        public decimal CommissionAmount { get; set; }
    }
}
