/*
 * Selects the flag links of one flyer by FlyerId.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class GetJunketsFlyersFlagsByFlyerIdInDto
    {
        public long FlyerId { get; set; }
    }
}
