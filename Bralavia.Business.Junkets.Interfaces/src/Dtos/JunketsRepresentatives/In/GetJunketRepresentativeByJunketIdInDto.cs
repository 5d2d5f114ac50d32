/*
 * Looks up the representative of one junket by JunketId.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class GetJunketRepresentativeByJunketIdInDto
    {
        public long JunketId { get; set; }
    }
}
