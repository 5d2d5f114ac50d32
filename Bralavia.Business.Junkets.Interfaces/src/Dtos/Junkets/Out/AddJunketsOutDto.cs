/*
 * Returns the numeric Id of a junket created by an add.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out
{
    public class AddJunketsOutDto
    {
        public long Id { get; set; }
    }
}
