/*
 * Identifies one junket by its numeric Id; an unset Id reads as 0.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    public class GetJunketByIdInDto
    {
        public long Id { get; set; }
    }
}
