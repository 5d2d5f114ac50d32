/*
 * Groups representative code, name, internal flag and status into one filter object, with no
 * logic.
 */
namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `GetAllJunketsRepresentativesFilter`.
    /// </summary>
    public class GetAllJunketsRepresentativesFilter
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so it can be left unset, whereas Status always holds true or false, defaulting
        /// to false.
        /// </summary>
        public bool? Internal { get; set; }
        public bool Status { get; set; }
    }
}
