/*
 * One flag link of a flyer, with its count.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out
{
    public class GetJunketsFlyersFlagsByFlyerIdOutDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
