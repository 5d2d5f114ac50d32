namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Date condition applied by the junket listing; All adds none.
    /// </summary>
    public enum FilterDate
    {
        All = 0,
        FromDate = 1,
        ToDate = 2
    }
}
