namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    /// <summary>
    /// Carries the query text of the flyer usage report.
    /// </summary>
    public class GetQueryJunketsFlyersReportOutDto
    {
        public string Query { get; set; }
    }
}
