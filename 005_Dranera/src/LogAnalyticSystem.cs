using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The analytics service of this build: writes each event it is told, and each coins sink and
/// source, to the log as its name and parameters.
/// </summary>
public class LogAnalyticSystem : IAnalyticSystem, ICurrencySourceAndSinkSystem
{
    private const string ANALYTICS_TAG = "ANALYTICS";

    public void LogEventWithParameters(string eventName, Dictionary<string, object> parameters)
    {
        string[] pairs = parameters.Select(pair => string.Format("{0}={1}", pair.Key, pair.Value)).ToArray();
        Logger.Log(pairs.Length > 0 ? string.Format("{0}: {1}", eventName, string.Join(", ", pairs)) : eventName, ANALYTICS_TAG);
    }

    public void LogCoinsSink(AnalyticLogger.CoinsSpentReason spentReason, int amount)
    {
        Logger.Log(string.Format("CoinsSink: Reason={0}, Amount={1}", spentReason, amount), ANALYTICS_TAG);
    }

    public void LogCoinsSource(AnalyticLogger.CoinsIncomeType coinsIncomeReason, int amount)
    {
        Logger.Log(string.Format("CoinsSource: Reason={0}, Amount={1}", coinsIncomeReason, amount), ANALYTICS_TAG);
    }
}
