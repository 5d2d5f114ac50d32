using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    /// <summary>
    /// Finds a flyer by its code for a period and flag type.
    /// </summary>
    public class GetJunketFlyerByJunketCodeInDto
    {
        public string Code { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int FlyerType { get; set; }
    }
}
