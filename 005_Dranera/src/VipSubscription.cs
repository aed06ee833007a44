using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's VIP subscription: active until its timer runs out.
/// </summary>
public class VipSubscription
{
    public VipSubscription(string id, QuickTimer timer)
    {
        Id = id;
        Timer = timer;
    }

    public string Id { get; private set; }

    public QuickTimer Timer { get; private set; }

    public bool IsActive
    {
        get { return Timer != null && Timer.IsStarted && !Timer.IsCompleted; }
    }

    public TimeSpan TimeRemaining
    {
        get { return IsActive ? Timer.RemainingTime : TimeSpan.Zero; }
    }

    /// <summary>
    /// Tells how long the subscription still runs.
    /// </summary>
    public string GetExpirationHint()
    {
        return Loc.GetFormatedTranslation("Hints", "VipSubscriptionExpiration", TimeRemaining.ToShortString());
    }
}
