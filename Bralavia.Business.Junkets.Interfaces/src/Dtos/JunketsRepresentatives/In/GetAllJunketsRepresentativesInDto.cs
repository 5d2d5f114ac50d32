/*
 * Filters for listing representatives; Status is a plain bool, so it is always sent and defaults
 * to false, while Internal can be null.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class GetAllJunketsRepresentativesInDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? Internal { get; set; }
        public bool Status { get; set; }
    }
}
