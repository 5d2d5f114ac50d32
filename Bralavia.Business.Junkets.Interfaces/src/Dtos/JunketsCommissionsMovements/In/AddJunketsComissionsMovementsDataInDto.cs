using System.Collections.Generic;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In
{
    /// <summary>
    /// Account, flyer and operation of the movements to add, with the commissions that apply.
    /// </summary>
    public class AddJunketsComissionsMovementsDataInDto
    {
        public long AccountId { get; set; }
        public long FlyerId { get; set; }
        public long OperationId { get; set; }
        public IEnumerable<AddJunketsComissionsMovementsDataComissionsInDto> Comissions { get; set; }
    }
}
