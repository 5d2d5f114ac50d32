/*
 * A flag link with its count, with the same fields as the by-flyer result.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out
{
    public class GetJunketsFlyersFlagsOutDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
