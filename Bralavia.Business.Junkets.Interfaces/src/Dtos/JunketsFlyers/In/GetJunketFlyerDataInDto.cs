using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    /// <summary>
    /// Flyer code and account whose flyer data is requested for a period.
    /// </summary>
    public class GetJunketFlyerDataInDto
    {
        public string FlyerCode { get; set; }
        public long AccountId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int FlagType { get; set; }
    }
}
