namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Commission type values, as int constants for the int Type members.
    /// </summary>
    public static class CommissionType
    {
        public const int Enrollment = 0;
        public const int NORMAL = 0;
        public const int Activity = 1;
        public const int EXTRA = 1;
        public const int VARIABLE = 2;
    }
}
