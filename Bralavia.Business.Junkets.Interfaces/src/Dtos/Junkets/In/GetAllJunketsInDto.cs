using System;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// Filters for the junket listing by representative, junket and dates.
    /// </summary>
    public class GetAllJunketsInDto
    {
        public string CodeRepresentative { get; set; }
        public string NameRepresentative { get; set; }
        public string CodeJunket { get; set; }
        public string NameJunket { get; set; }
        public FilterDate FilterDate { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }
}
