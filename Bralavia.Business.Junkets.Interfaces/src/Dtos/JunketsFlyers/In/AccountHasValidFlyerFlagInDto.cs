using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    /// <summary>
    /// Asks whether the account holds a flyer flag valid for the period.
    /// </summary>
    public class AccountHasValidFlyerFlagInDto
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public long AccountId { get; set; }
        public bool AddCurrent { get; set; }
        public long FlagId { get; set; }
    }
}
