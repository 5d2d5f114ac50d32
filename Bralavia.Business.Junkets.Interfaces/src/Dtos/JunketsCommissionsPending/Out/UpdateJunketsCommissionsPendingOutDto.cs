/*
 * Returns the same three fields as the update input: Id, AccountId and a nullable Datetime.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out
{
    public class UpdateJunketsCommissionsPendingOutDto
    {
        public long Id { get; set; }

        public long AccountId { get; set; }

        public DateTime? Datetime { get; set; }
    }
}
