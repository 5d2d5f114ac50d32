/*
 * Defines pending commission inputs. Add, get and update carry Id, AccountId and a nullable
 * Datetime, and remove carries only the Id.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In
{
    public class AddJunketsCommissionsPendingInDto
    {
        /// <summary>
        /// Id is set by the caller on add.
        /// </summary>
        public long Id { get; set; }

        public long AccountId { get; set; }

        /// <summary>
        /// Nullable, so an input with no time leaves it null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? Datetime { get; set; }
    }

    public class GetJunketsCommissionsPendingInDto
    {
        public long Id { get; set; }

        public long AccountId { get; set; }

        public DateTime? Datetime { get; set; }
    }

    public class RemoveJunketsCommissionsPendingInDto
    {
        public long Id { get; set; }
    }

    public class UpdateJunketsCommissionsPendingInDto
    {
        public long Id { get; set; }

        public long AccountId { get; set; }

        public DateTime? Datetime { get; set; }
    }
}
