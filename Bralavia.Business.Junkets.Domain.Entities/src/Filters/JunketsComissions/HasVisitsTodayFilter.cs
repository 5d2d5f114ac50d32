using System;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions
{
    /// <summary>
    /// Modelo para `HasVisitsTodayFilter`.
    /// </summary>
    public class HasVisitsTodayFilter
    {
        /// <summary>
        /// Identificador del Account.
        /// </summary>
        public long AccountId { get; set; }

        /// <summary>
        /// Fecha de la consulta.
        /// </summary>
        public DateTime VisitDate { get; set; }
    }
}
