/*
 * Answer to IsEnabledInDto; IsEnabled is false unless set.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class IsEnabledOutDto
    {
        public bool IsEnabled { get; set; }
    }
}
