namespace Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets
{
    /// <summary>
    /// Modelo para `IsAccountEnrolledInJunketFilter`.
    /// </summary>
    public class IsAccountEnrolledInJunketFilter
    {
        /// <summary>
        /// Identificador del junket.
        /// </summary>
        public long JunketId { get; set; }

        /// <summary>
        /// Identificador del cliente.
        /// </summary>
        public long AccountId { get; set; }
    }
}
