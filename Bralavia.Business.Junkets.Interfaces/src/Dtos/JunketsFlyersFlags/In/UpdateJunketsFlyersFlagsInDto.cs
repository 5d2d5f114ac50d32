/*
 * Sets a new FlagCount for the link named by FlyerId and FlagId.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class UpdateJunketsFlyersFlagsInDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
