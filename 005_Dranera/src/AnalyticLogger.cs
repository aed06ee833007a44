/*
 * Turns typed game events into named analytics events. Coin spending and income go straight to the
 * currency interface with their enum reason and amount. Every other method packs its values as
 * alternating name and value arguments for LogEvent, which builds a dictionary and hands it to the
 * analytic interface. Both interfaces are backed by the one LogAnalyticSystem instance.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Records the game's analytics events: coins spent and received go to the currency sink and source
/// system, every other event to the analytic system; both are the LogAnalyticSystem, which writes
/// them to the log.
/// </summary>
public static class AnalyticLogger
{
    /// <summary>
    /// A single instance created once with the class; the two fields below are the same object seen
    /// through two interfaces.
    /// </summary>
    private static readonly LogAnalyticSystem LogSystem = new LogAnalyticSystem();

    private static readonly IAnalyticSystem AnalyticSystem = LogSystem;

    private static readonly ICurrencySourceAndSinkSystem CurrencySystem = LogSystem;

    public enum CoinsIncomeType
    {
        InApp
    }

    public enum CoinsSpentReason
    {
        HQ,
        Generator,
        RescanRecruits,
        Veterans,
        HealingRefresh,
        ReanimationRefresh,
        AirStrikeRefresh
    }

    public enum CashSpentReason
    {
        Recruit
    }

    public enum StarsIncomeType
    {
        SkillSold
    }

    public enum CurrencySourceCategory
    {
        Skill
    }

    public enum CurrencySourceItemId
    {
        SkillSold
    }

    public enum Screen
    {
        Unknown,
        Arsenal,
        TrooperList,
        TrooperDetails
    }

    public enum ReplaySource
    {
        AfterAttack
    }

    public static void LogBattle(BattleType battleType, BattleResult result)
    {
        LogEvent("Battle", "Type", battleType, "Result", result);
    }

    public static void LogCoinsSpent(CoinsSpentReason reason, int amount)
    {
        // Coins skip LogEvent and its dictionary: the reason enum and amount are passed to the
        // sink call as they are.
        CurrencySystem.LogCoinsSink(reason, amount);
    }

    public static void LogCoinsIncome(CoinsIncomeType incomeType, int amount)
    {
        CurrencySystem.LogCoinsSource(incomeType, amount);
    }

    public static void LogCashSpent(CashSpentReason reason, int amount, int gold)
    {
        LogEvent("CashSpent", "Reason", reason, "Amount", amount, "Gold", gold);
    }

    public static void LogStarsIncome(StarsIncomeType incomeType, int amount)
    {
        LogEvent("StarsIncome", "Type", incomeType, "Amount", amount);
    }

    public static void LogStarCurrency(string itemId, int amount, CurrencySourceCategory category, Screen screen)
    {
        LogEvent("StarCurrency", "ItemId", itemId, "Amount", amount, "Category", category, "Screen", screen);
    }

    public static void LogSkillSold(int skillLevel, string skillName)
    {
        LogEvent("SkillSold", "Level", skillLevel, "Skill", skillName);
    }

    public static void LogTrooperPurchase(int soldiersCount)
    {
        LogEvent("TrooperPurchase", "SoldiersCount", soldiersCount);
    }

    public static void LogRecruitRefresh()
    {
        LogEvent("RecruitRefresh");
    }

    public static void LogInBattleSkillRefresh(BattlePreparationMode mode)
    {
        LogEvent("InBattleSkillRefresh", "Mode", mode);
    }

    public static void LogInAppPurchase(string orderId, string productId, string productName, InAppPurchaseContentType contentType)
    {
        LogEvent("InAppPurchase", "OrderId", orderId, "ProductId", productId, "ProductName", productName, "ContentType", contentType);
    }

    public static void LogProductPurchase(string productType, string productName, int cashSpent, int starsSpent, int coinsSpent)
    {
        LogEvent("ProductPurchase", "Type", productType, "Name", productName, "Cash", cashSpent, "Stars", starsSpent, "Coins", coinsSpent);
    }

    public static void LogShopOpened()
    {
        LogEvent("ShopOpened");
    }

    public static void LogReplay(ReplaySource source)
    {
        LogEvent("Replay", "Source", source);
    }

    public static void LogFriendHelpReward(int skillPoints)
    {
        LogEvent("FriendHelpReward", "SkillPoints", skillPoints);
    }

    public static void LogLocalNotificationReceive(string notification)
    {
        LogEvent("LocalNotificationReceive", "Notification", notification);
    }

    public static void LogRemoteNotificationReceive(string notification)
    {
        LogEvent("RemoteNotificationReceive", "Notification", notification);
    }

    public static void LogException(string message, string stackTrace)
    {
        // Exceptions take the same route as game events, as an event named "Exception" with
        // message and stack trace as its parameters.
        LogEvent("Exception", "Message", message, "StackTrace", stackTrace);
    }

    /// <summary>
    /// The parameters come in name, value pairs.
    /// </summary>
    private static void LogEvent(string eventName, params object[] parameters)
    {
        // A new dictionary for each call, so each event is handed its own parameter set.
        var namedParameters = new Dictionary<string, object>();
        // Names sit at even positions and values right after them. The i + 1 < Length test drops a
        // trailing unpaired argument: five arguments give two pairs and the fifth is ignored. With
        // no arguments the event is sent with an empty dictionary.
        for (int i = 0; i + 1 < parameters.Length; i += 2)
        {
            // Each name must be a string or the cast throws InvalidCastException, and a name given
            // twice in one call makes Dictionary.Add throw ArgumentException.
            namedParameters.Add((string)parameters[i], parameters[i + 1]);
        }

        AnalyticSystem.LogEventWithParameters(eventName, namedParameters);
    }
}
