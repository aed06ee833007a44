using System.Collections.Generic;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Logic;

/// <summary>
/// An offer of resources for a limited time, bought through its pack's in-app purchase.
/// </summary>
public sealed class ResourceOfferProduct : PackProduct
{
    public ResourceOfferProduct(
        InAppPurchaseShopProduct inAppPurchaseProduct,
        string pictureName,
        ResourceOfferProductType resourceOfferProductType,
        List<ResourceOfferReward> rewards,
        ITimer timer)
        : base(inAppPurchaseProduct, pictureName)
    {
        ResourceOfferProductType = resourceOfferProductType;
        Rewards = rewards;
        Timer = timer;
    }

    public ResourceOfferProductType ResourceOfferProductType { get; private set; }

    public List<ResourceOfferReward> Rewards { get; private set; }

    /// <summary>
    /// Time left until the offer ends.
    /// </summary>
    public ITimer Timer { get; private set; }
}
