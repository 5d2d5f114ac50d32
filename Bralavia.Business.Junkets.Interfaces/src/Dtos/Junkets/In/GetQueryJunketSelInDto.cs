/*
 * Filter criteria for building a junket selection query, which comes back as text in
 * GetQueryJunketSelOutDto.Query.
 */
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    public class GetQueryJunketSelInDto
    {
        /// <summary>
        /// Left unset, this holds the enum's zero value.
        /// </summary>
        public JunketReportType JunketReportType { get; set; }
        public string RepresentativeCode { get; set; }
        public string RepresentativeName { get; set; }
        public string JunketCode { get; set; }
        public string JunketName { get; set; }
        /// <summary>
        /// The date bounds are plain strings, so this type does no date parsing or format check.
        /// </summary>
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
    }
}
