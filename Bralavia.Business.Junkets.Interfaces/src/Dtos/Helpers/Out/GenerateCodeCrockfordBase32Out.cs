/*
 * Both generators return their result as a single Code string, in two otherwise identical DTO
 * classes.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out
{
    public class GenerateCodeCrockfordBase32OutDto
    {
        public string Code { get; set; }
    }

    public class GenerateUniqueCodeOutDto
    {
        public string Code { get; set; }
    }
}
