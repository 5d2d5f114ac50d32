using System;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers
{
    /// <summary>
    /// Modelo para `GetJunketFlyerByJunketCodeFilter`.
    /// </summary>
    public class GetJunketFlyerByJunketCodeFilter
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
        /// Tipo de Flyers.
        /// </summary>
        public int FlyerType { get; set; }

        /// <summary>
        /// Codigo.
        /// </summary>
        public string Code { get; set; }
    }
}
