namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    /// <summary>
    /// Answer to whether the account was created while the junket was active.
    /// </summary>
    public class IsAccountCreatedInJunketActiveOutDto
    {
        public bool IsAccountCreatedInJunketActive { get; set; }
    }
}
