using System;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers
{
    /// <summary>
    /// Modelo para `AccountHasValidFlyerFlagFilter`.
    /// </summary>
    public class AccountHasValidFlyerFlagFilter
    {
        /// <summary>
        /// Fecha de inicio.
        /// </summary>
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Fecha fin.
        /// </summary>
        public DateTime DateTo { get; set; }

        /// <summary>
        /// Identificador de la cuenta.
        /// </summary>
        public long AccountId { get; set; }

        /// <summary>
        /// Indica si agregara el flag actual
        /// </summary>
        public bool AddCurrent { get; set; }

        /// <summary>
        /// Flag ID
        /// </summary>
        public long FlagId { get; set; }

    }
}
