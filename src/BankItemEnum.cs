/// <summary>
/// Enum of the items in the Bank pane
/// </summary>
public enum BankItemEnum
{
    /// <summary>
    /// Golden coins item
    /// </summary>
    GoldCoins,
    /// <summary>
    /// Normal coins item
    /// </summary>
    NormalCoinss
}
