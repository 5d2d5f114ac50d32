using System;

namespace Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In
{
    /// <summary>
    /// Representative values to add after checking that the code is not taken.
    /// </summary>
    public class AddJunketRepresentativesDataInDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? Internal { get; set; }
        public bool Status { get; set; }
        public decimal DepositAmount { get; set; }
        public string Comment { get; set; }
        public DateTime Creation { get; set; }
        public DateTime Update { get; set; }
    }
}
