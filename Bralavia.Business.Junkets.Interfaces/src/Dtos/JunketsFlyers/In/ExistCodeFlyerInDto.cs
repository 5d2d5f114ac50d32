/*
 * Flyer code to check, plus an IsActiveJunket flag sent with it; the answer is
 * ExistCodeFlyerOutDto.Exists.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class ExistCodeFlyerInDto
    {
        public string Code { get; set; }
        public bool IsActiveJunket { get; set; }
    }
}
