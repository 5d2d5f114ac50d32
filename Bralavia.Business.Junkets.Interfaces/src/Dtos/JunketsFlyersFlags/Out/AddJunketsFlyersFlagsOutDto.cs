/*
 * Returns the FlyerId and FlagId pair of the link just added.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out
{
    public class AddJunketsFlyersFlagsOutDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
    }
}
