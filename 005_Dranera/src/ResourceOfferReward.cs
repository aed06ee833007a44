using Dranera.PocketTroopers.Common;

/// <summary>
/// One resource a resource offer gives, with its amount.
/// </summary>
public sealed class ResourceOfferReward
{
    public ResourceOfferReward(ResourceType rewardType, int amount)
    {
        RewardType = rewardType;
        Amount = amount;
    }

    public ResourceType RewardType { get; private set; }

    public int Amount { get; private set; }
}
