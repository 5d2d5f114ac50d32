/*
 * Selects the flyers of one junket by JunketId.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class GetFlyersByJunketIdInDto
    {
        public long JunketId { get; set; }
    }
}
