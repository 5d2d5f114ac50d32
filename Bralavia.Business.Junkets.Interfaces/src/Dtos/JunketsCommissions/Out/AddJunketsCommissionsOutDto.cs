/*
 * Returns the Id of a newly added junket commission.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out
{
    public class AddJunketsCommissionsOutDto
    {
        public long Id { get; set; }
    }
}
