/*
 * Holds a query built for a report type, as a single string.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class GetQueryJunketByReportTypeOutDto
    {
        public string Query { get; set; }
    }
}
