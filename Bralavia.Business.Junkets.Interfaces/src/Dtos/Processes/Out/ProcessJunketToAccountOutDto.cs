namespace Bralavia.Business.Junkets.Interfaces.Dtos.Processes.Out
{
    /// <summary>
    /// Result of ProcessJunketToAccount; it carries no fields.
    /// </summary>
    public class ProcessJunketToAccountOutDto
    {
    }
}
