namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    /// <summary>
    /// Existence check for a representative; Code is text in this request and is converted to a
    /// number for the filter.
    /// </summary>
    public class ExistsJunketsRepresentativesInDto
    {
        public string Code { get; set; }
    }
}
