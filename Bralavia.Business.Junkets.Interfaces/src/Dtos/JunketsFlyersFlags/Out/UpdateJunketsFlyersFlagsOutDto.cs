/*
 * A flag link after an update, echoing FlyerId, FlagId and FlagCount.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out
{
    public class UpdateJunketsFlyersFlagsOutDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
