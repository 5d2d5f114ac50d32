/*
 * Holds one junket's values to update; the fields are the same as AddJunketsInDto and
 * UpdateJunketsOutDto, with Id defaulting to 0 if the caller leaves it unset.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// Junket values to update, matched by Id.
    /// </summary>
    public class UpdateJunketsInDto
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
    }
}
