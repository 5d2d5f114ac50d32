namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    /// <summary>
    /// Asks whether the account has an enrollment movement.
    /// </summary>
    public class HasEnrolledMovementInDto
    {
        public long AccountId { get; set; }
    }
}
