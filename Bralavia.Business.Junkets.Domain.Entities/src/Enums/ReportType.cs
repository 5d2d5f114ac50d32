namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Grouping of the junket commissions report.
    /// </summary>
    public enum ReportType
    {
        WorkingDay = 1,
        Customer = 2,
        Representative = 3
    }
}
