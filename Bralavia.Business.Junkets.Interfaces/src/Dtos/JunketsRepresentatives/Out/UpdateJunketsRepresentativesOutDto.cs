/*
 * Representative state returned after an update, with an Id and every field of the update request.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class UpdateJunketsRepresentativesOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so internal status may come back unknown.
        /// </summary>
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        public DateTime Creation { get; set; }
        /// <summary>
        /// Update is non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime Update { get; set; }
    }
}
