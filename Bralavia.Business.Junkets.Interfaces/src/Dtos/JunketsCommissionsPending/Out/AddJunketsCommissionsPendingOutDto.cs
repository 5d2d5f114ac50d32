/*
 * Returns the Id of a newly added pending commission.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out
{
    public class AddJunketsCommissionsPendingOutDto
    {
        public long Id { get; set; }
    }
}
