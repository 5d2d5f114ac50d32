/*
 * Holds one junket code string as a filter object, with no behaviour of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets
{
    /// <summary>
    /// Modelo para `ExistJunketFilter`.
    /// </summary>
    public class ExistJunketFilter
    {
        public string CodeJunket { get; set; }
    }
}
