namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Commission types a customer process can generate.
    /// </summary>
    public enum CommissionsType
    {
        Enrollment = 0,
        AdditionalVisitCommission = 1,
        CollectionCommission = 2
    }
}
