using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out
{
    /// <summary>
    /// One pending commission of a block; Datetime may be null.
    /// </summary>
    public class GetBlockJunketsCommissionsPendingOutDto
    {
        public long Id { get; set; }
        public long AccountId { get; set; }
        public DateTime? Datetime { get; set; }
    }
}
