/*
 * Representative summary within junket data: Id, code and display name only.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class GetJunketDataRepresentativeOutDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
