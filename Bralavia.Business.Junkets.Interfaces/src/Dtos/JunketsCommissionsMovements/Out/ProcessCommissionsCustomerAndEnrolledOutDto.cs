namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    /// <summary>
    /// Result of ProcessCommissionsCustomerAndEnrolled; it carries no fields.
    /// </summary>
    public class ProcessCommissionsCustomerAndEnrolledOutDto
    {
    }
}
