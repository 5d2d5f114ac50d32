namespace Bralavia.Business.Junkets.Interfaces.Dtos.Processes.In
{
    /// <summary>
    /// Account, flyer, junket and operation to process.
    /// </summary>
    public class ProcessJunketToAccountInDto
    {
        public long? AccountId { get; set; }
        public bool FirstFlyer { get; set; }
        public long FlyerId { get; set; }
        public long JunketId { get; set; }
        public long OperationId { get; set; }
    }
}
