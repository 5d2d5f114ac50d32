namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    /// <summary>
    /// Carries the query text of the representatives report.
    /// </summary>
    public class GetQueryRepresentativesOutDto
    {
        public string Query { get; set; }
    }
}
