/*
 * RegisterProduct subscribes to a product's two acquire events. Whichever outcome comes first
 * removes both handlers, so one registration is used up by one purchase result. On success the
 * offer's rewards are summed into a PlayerReward. That reward goes to the shared
 * RewardCollectVisualization, and every flying component starts at origin's position.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.App.Services.RewardCollectVisualization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Once a registered resource offer is bought, its rewards fly from the offer's view to the
/// player's resources.
/// </summary>
public sealed class ResourceOfferProductAcquireEffect
{
    /// <summary>
    /// Its position is read when a purchase succeeds, not when this object is built.
    /// </summary>
    private readonly Transform origin;

    public ResourceOfferProductAcquireEffect(Transform origin)
    {
        this.origin = origin;
    }

    public void RegisterProduct(ResourceOfferProduct product)
    {
        product.AcquireSucceeded += Product_AcquireSucceeded;
        product.AcquireFailed += Product_AcquireFailed;
    }

    private static PlayerReward GetReward(ResourceOfferProduct product)
    {
        var reward = new PlayerReward();
        // Rewards of the same type add up; for example, Gold 100 and Gold 50 give Money(150, 0).
        foreach (var offerReward in product.Rewards)
        {
            switch (offerReward.RewardType)
            {
                case ResourceType.Gold:
                    reward.Money += new Money(offerReward.Amount, 0);
                    break;
                case ResourceType.Cash:
                    reward.Money += new Money(0, offerReward.Amount);
                    break;
                case ResourceType.SkillPoints:
                    reward.SkillPoints += offerReward.Amount;
                    break;
                case ResourceType.SoldierXP:
                    reward.SoldierXP += offerReward.Amount;
                    // Resource types not listed in the switch add nothing to the reward.
                    break;
            }
        }

        return reward;
    }

    private void Unregister(IShopProductAcquiring product)
    {
        product.AcquireSucceeded -= Product_AcquireSucceeded;
        product.AcquireFailed -= Product_AcquireFailed;
    }

    private void Product_AcquireSucceeded(IShopProductAcquiring product)
    {
        // Removed first, so a later purchase of the same product shows nothing unless it is
        // registered again.
        Unregister(product);

        var componentsSettings = new List<RewardComponentFxVisualizationSettings>(3)
        {
            new RewardComponentFxVisualizationSettings(origin.position, PlayerRewardComponent.Cash, 1f),
            new RewardComponentFxVisualizationSettings(origin.position, PlayerRewardComponent.SkillPoints, 1f),
            new RewardComponentFxVisualizationSettings(origin.position, PlayerRewardComponent.SoldierExperience, 1f)
        };
        var settings = new RewardCollectVisualizationSettings(componentsSettings);
        // The cast holds because only ResourceOfferProduct instances can be registered through
        // RegisterProduct.
        LazyPersistentSingleton<RewardCollectVisualization>.Instance.VisualizeCollect(GetReward((ResourceOfferProduct)product), settings);
    }

    private void Product_AcquireFailed(IShopProductAcquiring product)
    {
        Unregister(product);
    }
}
