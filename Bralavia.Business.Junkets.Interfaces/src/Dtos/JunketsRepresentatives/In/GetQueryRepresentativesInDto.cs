namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    /// <summary>
    /// Filters for the representatives report; Internal and Status apply when 0 or 1.
    /// </summary>
    public class GetQueryRepresentativesInDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Internal { get; set; }
        public int Status { get; set; }
    }
}
