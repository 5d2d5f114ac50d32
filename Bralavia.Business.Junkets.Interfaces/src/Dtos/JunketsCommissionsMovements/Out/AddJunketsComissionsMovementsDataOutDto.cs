namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    /// <summary>
    /// Result of AddJunketsComissionsMovementsData; it carries no fields.
    /// </summary>
    public class AddJunketsComissionsMovementsDataOutDto
    {
    }
}
