namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out
{
    /// <summary>
    /// One flag of a flyer with its count.
    /// </summary>
    public class GetJunketFlyersAndFlagsByIdOutDto
    {
        public long FlyerId { get; set; }
        public long FlagId { get; set; }
        public int FlagCount { get; set; }
    }
}
