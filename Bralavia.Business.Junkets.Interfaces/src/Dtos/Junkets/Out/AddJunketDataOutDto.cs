/*
 * Returns the numeric Id assigned when junket data is added.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class AddJunketDataOutDto
    {
        public long Id { get; set; }
    }
}
