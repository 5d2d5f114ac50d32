namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Picks the date condition of the junket selection query.
    /// </summary>
    public enum JunketReportType
    {
        withCommissionDateToOrBlank = 0,
        withFlyersFromDateParam = 1
    }
}
