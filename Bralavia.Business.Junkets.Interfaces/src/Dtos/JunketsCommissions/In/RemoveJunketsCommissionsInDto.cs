/*
 * Names the junket commission to remove by its Id.
 */
namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In
{
    public class RemoveJunketsCommissionsInDto
    {
        public long Id { get; set; }
    }
}
