/*
 * Answer to ExistCodeFlyerInDto; Exists is false unless set.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    public class ExistCodeFlyerOutDto
    {
        public bool Exists { get; set; }
    }
}
