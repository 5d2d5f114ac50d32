/*
 * Looks up a representative by its text code.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    public class GetJunketRepresentativeByCodeInDto
    {
        public string Code { get; set; }
    }
}
