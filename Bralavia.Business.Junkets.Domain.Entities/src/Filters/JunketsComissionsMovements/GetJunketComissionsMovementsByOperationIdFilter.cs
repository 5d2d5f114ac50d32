namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements
{
    /// <summary>
    /// Modelo para `GetJunketComissionsMovementsByOperationIdFilter`.
    /// </summary>
    public class GetJunketComissionsMovementsByOperationIdFilter
    {
        /// <summary>
        /// Identificador de la operación.
        /// </summary>
        public long OperationId { get; set; }
    }
}
