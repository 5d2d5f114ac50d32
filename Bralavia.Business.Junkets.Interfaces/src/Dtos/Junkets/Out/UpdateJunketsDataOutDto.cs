namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    /// <summary>
    /// Result of updating junket data; Id identifies the junket.
    /// </summary>
    public class UpdateJunketsDataOutDto
    {
        public long Id { get; set; }
    }
}
