/*
 * Answer to ExistsJunketInDto; Exist stays false unless set.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class ExistsJunketOutDto
    {
        public bool Exist { get; set; }
    }
}
