namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In
{
    /// <summary>
    /// Requests one flyer with its flags, keyed by FlyerId.
    /// </summary>
    public class GetJunketFlyersAndFlagsInDto
    {
        public long FlyerId { get; set; }
    }
}
