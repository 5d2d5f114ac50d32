namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    /// <summary>
    /// Lists the movements of one operation, keyed by OperationId.
    /// </summary>
    public class GetJunketComissionsMovementsByOperationIdInDto
    {
        public long OperationId { get; set; }
    }
}
