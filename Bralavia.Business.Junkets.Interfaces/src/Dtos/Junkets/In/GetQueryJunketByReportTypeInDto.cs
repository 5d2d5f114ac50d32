using System;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// Filters for the junket commissions report; ReportType picks the query.
    /// </summary>
    public class GetQueryJunketByReportTypeInDto
    {
        public ReportType ReportType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string AccountDetails { get; set; }
        public string RepresentariveList { get; set; }
        public string JunketList { get; set; }
        public bool ExcludeWithoutActivity { get; set; }
    }
}
