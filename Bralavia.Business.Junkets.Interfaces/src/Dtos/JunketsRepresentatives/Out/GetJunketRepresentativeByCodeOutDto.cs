/*
 * Full representative record found by code, with both timestamps.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class GetJunketRepresentativeByCodeOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Decimal holds the deposit amount exactly, without binary rounding.
        /// </summary>
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable; an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
    }
}
