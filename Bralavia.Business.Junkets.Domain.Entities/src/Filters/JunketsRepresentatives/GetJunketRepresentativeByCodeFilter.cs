/*
 * Holds one representative code as a string, the only value this filter carries.
 */
namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `GetJunketRepresentativeByCodeFilter`.
    /// </summary>
    public class GetJunketRepresentativeByCodeFilter
    {
        public string Code { get; set; }
    }
}
