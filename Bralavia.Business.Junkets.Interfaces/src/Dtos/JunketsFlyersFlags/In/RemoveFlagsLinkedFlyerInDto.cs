/*
 * Names a flyer whose linked flags are removed as a group, by FlyerId alone.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In
{
    public class RemoveFlagsLinkedFlyerInDto
    {
        public long FlyerId { get; set; }
    }
}
