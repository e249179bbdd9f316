/// <summary>
/// Enum of currencies
/// </summary>
public enum CurrencyEnum
{
    /// <summary>
    /// Golden coins
    /// </summary>
    GoldCoins,
    /// <summary>
    /// Normal coins
    /// </summary>
    NormalCoins
}
