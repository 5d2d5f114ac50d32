namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Commission movement status values, as int constants for the int Status member.
    /// </summary>
    public static class StatusComissionMovement
    {
        public const int Pending = 0;
    }
}
