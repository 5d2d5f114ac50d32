/*
 * Answer to ExistsJunketsRepresentativesInDto; Exists is false unless set.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class ExistsJunketsRepresentativesOutDto
    {
        public bool Exists { get; set; }
    }
}
