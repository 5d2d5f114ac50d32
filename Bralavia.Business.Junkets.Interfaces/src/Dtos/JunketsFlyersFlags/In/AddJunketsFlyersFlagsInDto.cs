/*
 * Links one flag to one flyer with a FlagCount; the FlyerId and FlagId pair names the link.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class AddJunketsFlyersFlagsInDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
