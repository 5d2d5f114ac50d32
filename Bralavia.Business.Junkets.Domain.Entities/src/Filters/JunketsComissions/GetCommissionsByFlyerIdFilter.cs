namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions
{
    /// <summary>
    /// Modelo para `GetCommissionsByFlyerIdFilter`.
    /// </summary>
    public class GetCommissionsByFlyerIdFilter
    {
        /// <summary>
        /// Flyer identifier (jf_id) whose commissions are requested.
        /// </summary>
        public long FlyerId { get; set; }
    }
}
