/*
 * Representative fields for an add request, including an Id and both timestamps.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class AddJunketsRepresentativesInDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, unlike Status, so Internal may be left unknown.
        /// </summary>
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Decimal keeps the deposit amount in exact base-10 form.
        /// </summary>
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Non-nullable DateTime: left unset, it holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
    }
}
