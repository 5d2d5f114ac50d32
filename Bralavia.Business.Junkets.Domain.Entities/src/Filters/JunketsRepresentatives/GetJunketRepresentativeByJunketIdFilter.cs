namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `GetJunketRepresentativeByJunketIdFilter`.
    /// </summary>
    public class GetJunketRepresentativeByJunketIdFilter
    {
        /// <summary>
        /// Identificador del junket.
        /// </summary>
        public string JunketId { get; set; }
    }
}
