namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    /// <summary>
    /// Account, flyer, junket and operation whose commissions are processed.
    /// </summary>
    public class ProcessCommissionsCustomerAndEnrolledInDto
    {
        public long? AccountId { get; set; }
        public bool FirstFlyer { get; set; }
        public long FlyerId { get; set; }
        public long JunketId { get; set; }
        public long OperationId { get; set; }
    }
}
