/*
 * Holds the junket record found by Id, with the same fields as a listing row; unlike
 * GetJunketDataOutDto it carries no representative, commissions or flyers.
 */
using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    /// <summary>
    /// Junket record found by Id.
    /// </summary>
    public class GetJunketByIdOutDto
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
