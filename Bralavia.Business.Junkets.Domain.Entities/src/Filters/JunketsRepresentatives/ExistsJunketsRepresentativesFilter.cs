namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `ExistsJunketsRepresentativesFilter`.
    /// </summary>
    public class ExistsJunketsRepresentativesFilter
    {
        /// <summary>
        /// Unlike the string Code in the by-code filter, this code is a numeric long.
        /// </summary>
        public long Code { get; set; }
    }
}
