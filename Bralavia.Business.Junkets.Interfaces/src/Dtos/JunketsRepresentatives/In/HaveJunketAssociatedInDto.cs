/*
 * Asks whether a representative has a junket associated; its Code is a long, unlike the text Code
 * used in the other representative shapes.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class HaveJunketAssociatedInDto
    {
        public long Code { get; set; }
    }
}
