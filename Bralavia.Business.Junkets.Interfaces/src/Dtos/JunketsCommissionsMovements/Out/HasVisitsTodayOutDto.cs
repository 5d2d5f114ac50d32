namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out
{
    /// <summary>
    /// Answer to whether the account has a visit movement.
    /// </summary>
    public class HasVisitsTodayOutDto
    {
        public bool HasVisit { get; set; }
    }
}
