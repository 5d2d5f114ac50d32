/*
 * Holds a single numeric junket identifier as a filter object, with no behaviour of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers
{
    /// <summary>
    /// Modelo para `SetFlyersToJunketFilter`.
    /// </summary>
    public class SetFlyersToJunketFilter
    {
        public long JunketId { get; set; }

    }
}
