/*
 * Selects the junket whose data is fetched, by JunketId; left unset it reads as 0.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In
{
    public class GetJunketDataInDto
    {
        public long JunketId { get; set; }
    }
}
