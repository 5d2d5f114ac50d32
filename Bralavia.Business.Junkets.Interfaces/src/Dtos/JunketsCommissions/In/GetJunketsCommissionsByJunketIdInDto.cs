/*
 * Selects the commissions of one junket by its JunketId.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In
{
    public class GetJunketsCommissionsByJunketIdInDto
    {
        public long JunketId { get; set; }
    }
}
