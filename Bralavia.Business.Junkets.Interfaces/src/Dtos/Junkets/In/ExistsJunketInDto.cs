/*
 * Carries the text junket code for an existence check, answered by ExistsJunketOutDto.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    public class ExistsJunketInDto
    {
        public string CodeJunket { get; set; }
    }
}
