/*
 * Answer to HaveJunketAssociatedInDto; HaveJunket is false unless set.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class HaveJunketAssociatedOutDto
    {
        public bool HaveJunket { get; set; }
    }
}
