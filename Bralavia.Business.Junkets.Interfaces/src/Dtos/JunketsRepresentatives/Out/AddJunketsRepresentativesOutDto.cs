/*
 * Returns the Id of a newly added representative.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class AddJunketsRepresentativesOutDto
    {
        public long Id { get; set; }
    }
}
