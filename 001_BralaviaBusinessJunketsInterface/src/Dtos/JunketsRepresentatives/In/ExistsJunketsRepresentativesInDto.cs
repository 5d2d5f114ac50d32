namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    /// <summary>
    /// Existence check for a representative; Code is numeric in this request.
    /// </summary>
    public class ExistsJunketsRepresentativesInDto
    {
        public long Code { get; set; }
    }
}
