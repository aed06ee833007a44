/// <summary>
/// Coins spent are sinks and coins received are sources. Each call logs one reason and one amount.
/// </summary>
public interface ICurrencySourceAndSinkSystem
{
    /// <summary>
    /// Reports about spending coins.
    /// </summary>
    /// <param name="spentReason">Reason coins spent.</param>
    /// <param name="amount">Amount of coins spent.</param>
    void LogCoinsSink(AnalyticLogger.CoinsSpentReason spentReason, int amount);

    /// <summary>
    /// Reports about receiving coins.
    /// </summary>
    /// <param name="coinsIncomeReason">Income coins reason.</param>
    /// <param name="amount">Amount of coins.</param>
    void LogCoinsSource(AnalyticLogger.CoinsIncomeType coinsIncomeReason, int amount);
}
