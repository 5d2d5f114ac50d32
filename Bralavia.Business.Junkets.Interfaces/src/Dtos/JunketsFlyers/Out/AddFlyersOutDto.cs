/*
 * Returns the Id of a newly added flyer.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    public class AddFlyersOutDto
    {
        public long Id { get; set; }
    }
}
