namespace Bralavia.Business.Junkets.Interfaces.Dtos.Common
{
    /// <summary>
    /// Status of a flyer for an account.
    /// </summary>
    public enum FlyerStatus
    {
        Pending = 0,
        Claimed = 1,
        Expired = 2
    }
}
