/*
 * Representative fields for an update; it carries no Id, unlike the add shape and the update
 * result.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class UpdateJunketsRepresentativesInDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so Internal may be sent as unknown.
        /// </summary>
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Creation and Update are non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
    }
}
