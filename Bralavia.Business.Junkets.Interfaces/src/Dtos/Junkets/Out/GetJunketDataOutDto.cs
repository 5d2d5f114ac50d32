/*
 * Holds a junket's own fields plus three nested parts, its representative, its commission rows and
 * its flyers, so one object describes the whole junket.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    /// <summary>
    /// A junket with its representative, commissions and flyers.
    /// </summary>
    public class GetJunketDataOutDto
    {
        public long Id { get; set; }
        public long RepresentativeId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
        /// <summary>
        /// Null unless assigned, like the two sequences below; check each before use.
        /// </summary>
        public GetJunketDataRepresentativeOutDto Representative { get; set; }
        public IEnumerable<GetJunketDataCommissionOutDto> Commissions { get; set; }
        public IEnumerable<GetJunketDataFlyersOutDto> Flyers { get; set; }
    }
}
