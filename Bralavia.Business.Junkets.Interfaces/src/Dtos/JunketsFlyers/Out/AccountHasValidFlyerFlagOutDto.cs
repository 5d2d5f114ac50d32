namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out
{
    /// <summary>
    /// Answer to whether the account holds a valid flyer flag.
    /// </summary>
    public class AccountHasValidFlyerFlagOutDto
    {
        public bool HasFlag { get; set; }
    }
}
