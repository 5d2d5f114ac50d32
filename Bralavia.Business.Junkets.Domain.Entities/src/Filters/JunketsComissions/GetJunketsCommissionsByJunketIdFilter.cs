namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions
{
    /// <summary>
    /// Modelo para `GetJunketsCommissionsByJunketIdFilter`.
    /// </summary>
    public class GetJunketsCommissionsByJunketIdFilter
    {
        /// <summary>
        /// Identificador del junket.
        /// </summary>
        public long JunketId { get; set; }
    }
}
