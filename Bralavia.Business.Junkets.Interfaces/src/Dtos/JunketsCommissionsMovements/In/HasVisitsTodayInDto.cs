using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    /// <summary>
    /// Asks whether the account has a visit movement after VisitDate.
    /// </summary>
    public class HasVisitsTodayInDto
    {
        public long AccountId { get; set; }
        public DateTime VisitDate { get; set; }
    }
}
