/*
 * Claims a reward after an ad is watched. There is one asynchronous call per reward kind, each
 * tagged with the ad provider and completing with ApplyAdRewardEventArgs.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IAdWatchingRewardComponent
{
    /// <summary>
    /// Soldier-targeted rewards take the soldier id as a string, unlike IArmyComponent, which keys
    /// soldiers by int.
    /// </summary>
    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingTrainSoldierReward(string soldierId, AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingHealSoldierReward(string soldierId, AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGenerateRookiesReward(AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingVipSubscriptionReward(AdsProviderType providerType);

    /// <summary>
    /// Both the resource type and the amount are passed as strings, not as ResourceType and int.
    /// </summary>
    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingResourceReward(string resourceType, string resourceAmount, AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingBattleConsumableReward(string battleConsumableName, AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingBattleBonusReward(AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGradeUpSoldierReward(AdsProviderType providerType);

    IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGradeUpSkillReward(AdsProviderType providerType);
}
