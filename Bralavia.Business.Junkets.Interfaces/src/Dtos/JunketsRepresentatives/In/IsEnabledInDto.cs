/*
 * Asks whether the representative with this Id is enabled.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class IsEnabledInDto
    {
        public long Id { get; set; }
    }
}
