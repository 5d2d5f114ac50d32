namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives
{
    /// <summary>
    /// Modelo para `IsEnabledFilter`.
    /// </summary>
    public class IsEnabledFilter
    {
        /// <summary>
        /// Representative identifier (jr_id) whose enabled status is checked.
        /// </summary>
        public long Id { get; set; }
    }
}
