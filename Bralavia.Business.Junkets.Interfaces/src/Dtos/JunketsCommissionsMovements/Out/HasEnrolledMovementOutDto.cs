namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    /// <summary>
    /// Answer to whether the account has an enrollment movement.
    /// </summary>
    public class HasEnrolledMovementOutDto
    {
        public bool HasEnrolledMovement { get; set; }
    }
}
