/*
 * Removes a single flag link, named by the FlyerId and FlagId pair.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class RemoveJunketsFlyersFlagsInDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
    }
}
