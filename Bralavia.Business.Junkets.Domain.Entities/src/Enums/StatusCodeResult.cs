namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Status codes the junket interactors set on their responses.
    /// </summary>
    public enum StatusCodeResult
    {
        Ok = 0,
        Error = 1,
        InvalidInput = 2,
        JunketCodeExists = 3,
        EmptyResponse = 4,
        NoData = 5,
        NoDataFound = 6,
        No_Data = 7,
        NO_DATA_FOUND = 8,
        NotFound = 9,
        Operation_Error = 10,
        ERROR_TO_PERFORM_ACTION = 11,
        RecordNotFound = 12,
        NoContent = 13,
        Warning = 14,
        Duplicated = 15
    }
}
