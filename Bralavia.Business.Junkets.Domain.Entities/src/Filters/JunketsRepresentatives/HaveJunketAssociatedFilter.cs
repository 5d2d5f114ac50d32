namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `HaveJunketAssociatedFilter`.
    /// </summary>
    public class HaveJunketAssociatedFilter
    {
        /// <summary>
        /// Numeric code of the representative to check for associated junkets.
        /// </summary>
        public long Code { get; set; }
    }
}
