namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements
{
    /// <summary>
    /// Modelo para `HasEnrolledMovementFilter`.
    /// </summary>
    public class HasEnrolledMovementFilter
    {
        /// <summary>
        /// Identificador de la cuenta.
        /// </summary>
        public long AccountId { get; set; }
    }
}
