/*
 * One row in a representative listing: Id and every add field except Update.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class GetAllJunketsRepresentativesOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Decimal keeps the deposit amount in exact base-10 form.
        /// </summary>
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Only the creation time is listed; this shape has no Update property.
        /// </summary>
        public DateTime Creation { get; set; }
    }
}
