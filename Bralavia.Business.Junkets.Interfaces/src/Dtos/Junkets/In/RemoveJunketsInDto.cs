/*
 * Names the junket to remove by its numeric Id.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    public class RemoveJunketsInDto
    {
        public long Id { get; set; }
    }
}
