namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    /// <summary>
    /// Filters for the flyer usage report; the lists are comma-separated ids.
    /// </summary>
    public class GetQueryJunketsFlyersReportInDto
    {
        public string ListRepresentatives { get; set; }
        public string ListJunkets { get; set; }
        public string FlyerCode { get; set; }
    }
}
