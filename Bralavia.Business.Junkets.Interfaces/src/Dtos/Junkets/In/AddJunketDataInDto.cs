/*
 * Holds a junket's values plus its commission rows, so one request carries both; its scalar fields
 * match AddJunketsInDto.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// Junket values to add together with its commissions.
    /// </summary>
    public class AddJunketDataInDto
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
        /// Null unless assigned, so code reading it must check for null before enumerating.
        /// </summary>
        public IEnumerable<AddJunketDataCommissionInDto> Commissions { get; set; }
    }
}
