/*
 * Names the representative to remove by its Id.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class RemoveJunketsRepresentativesInDto
    {
        public long Id { get; set; }
    }
}
