namespace Bralavia.Business.Junkets.Enums
{
    /// <summary>
    /// Account types the junket queries exclude.
    /// </summary>
    public enum AccountType
    {
        AccountVirtualCashier = 4,
        ACCOUNT_VIRTUAL_CASHIER = AccountVirtualCashier,
        AccountVirtualTerminal = 5,
        ACCOUNT_PLAYER_UNDER_AGE = 6,
        ACCOUNT_PLAYER_ANONYMOUS = 7
    }
}
