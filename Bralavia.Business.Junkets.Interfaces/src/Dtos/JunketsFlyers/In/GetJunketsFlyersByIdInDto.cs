/*
 * Identifies one flyer by its Id for a detail lookup.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class GetJunketsFlyersByIdInDto
    {
        public long Id { get; set; }
    }
}
