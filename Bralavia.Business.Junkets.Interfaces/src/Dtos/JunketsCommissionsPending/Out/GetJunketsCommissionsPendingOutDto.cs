/*
 * A pending commission row: its Id, the linked AccountId and an optional timestamp.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out
{
    public class GetJunketsCommissionsPendingOutDto
    {
        public long Id { get; set; }
        public long AccountId { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no timestamp.
        /// </summary>
        public DateTime? Datetime { get; set; }
    }
}
