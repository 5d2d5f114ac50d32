/*
 * Carries a FlyerId to look up that flyer's flags; its content matches
 * GetJunketsFlyersFlagsByFlyerIdInDto.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class GetJunketsFlyersFlagsByFlyerId
    {
        public long FlyerId { get; set; }
    }
}
