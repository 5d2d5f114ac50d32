namespace Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers
{
    /// <summary>
    /// Modelo para `ExistCodeFlyerFilter`.
    /// </summary>
    public class ExistCodeFlyerFilter
    {
        /// <summary>
        /// Código del flyer.
        /// </summary>

        public string Code { get; set; }
        /// <summary>
        /// Not nullable, so it defaults to false unless set.
        /// </summary>
        public bool IsActiveJunket { get; set; }
    }
}
