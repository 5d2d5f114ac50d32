using System;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets
{
    /// <summary>
    /// Modelo para `GetAllJunketsFilter`.
    /// </summary>
    public class GetAllJunketsFilter
    {
        /// <summary>
        /// Código del representante.
        /// </summary>
        public string CodeRepresentative { get; set; }

        /// <summary>
        /// Nombre del representante. VARCHAR 50
        /// </summary>
        public string NameRepresentative { get; set; }

        /// <summary>
        /// Código del junket. VARCHAR 50
        /// </summary>
        public string CodeJunket { get; set; }

        /// <summary>
        /// Nombre del junket. VARCHAR 50
        /// </summary>
        public string NameJunket { get; set; }

        /// <summary>
        /// Filtro por fecha. Vigentes, Finalizados, Previos.
        /// </summary>
        public FilterDate FilterDate { get; set; }

        /// <summary>
        /// Fecha desde.
        /// </summary>
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Fecha hasta.
        /// </summary>
        public DateTime? DateTo { get; set; }



    }
}
