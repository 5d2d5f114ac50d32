/*
 * Representative summary for a junket: Id, code and name.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out
{
    public class GetJunketRepresentativeByJunketIdOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
