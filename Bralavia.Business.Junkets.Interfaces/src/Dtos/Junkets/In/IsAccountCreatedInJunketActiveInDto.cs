namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    /// <summary>
    /// Asks whether the account was created while the junket was active.
    /// </summary>
    public class IsAccountCreatedInJunketActiveInDto
    {
        public long AccountId { get; set; }
        public long JunketId { get; set; }
    }
}
