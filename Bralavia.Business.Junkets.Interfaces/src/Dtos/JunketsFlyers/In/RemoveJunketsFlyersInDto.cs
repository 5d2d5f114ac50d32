/*
 * Names the flyer to remove by its Id.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    public class RemoveJunketsFlyersInDto
    {
        public long Id { get; set; }
    }
}
