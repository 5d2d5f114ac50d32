/*
 * A flag link with its count, with the same three fields as the add and update shapes.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class GetJunketsFlyersFlagsInDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
