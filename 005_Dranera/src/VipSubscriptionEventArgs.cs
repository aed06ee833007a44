using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's VIP subscription and resources after the subscription was bought or
/// synchronized.
/// </summary>
public sealed class VipSubscriptionEventArgs : PlayerResourcesEventArgs
{
    public VipSubscriptionEventArgs(Money money, int skillPoints, VipSubscription vipSubscription)
        : base(money, skillPoints)
    {
        VipSubscription = vipSubscription;
    }

    public VipSubscription VipSubscription { get; private set; }
}
