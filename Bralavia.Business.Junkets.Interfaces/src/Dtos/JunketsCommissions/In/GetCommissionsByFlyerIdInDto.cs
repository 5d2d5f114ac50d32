namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In
{
    /// <summary>
    /// Requests the commissions of the junket that owns the flyer.
    /// </summary>
    public class GetCommissionsByFlyerIdInDto
    {
        public long FlyerId { get; set; }
    }
}
