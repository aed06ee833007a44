/*
 * A request walks the sorted providers one at a time. RequestVideo asks the provider at
 * requestedProviderIndex; a not-available answer moves on to the next provider, and an available
 * answer shows the video. On completion the stored callback runs once. requestedProviderIndex and
 * onVideoWatched describe the single request in flight. A new ShowVideo call replaces both, and
 * IsRequested ignores answers from any provider other than the one asked now.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Plays rewarded videos: the providers are asked in priority order until one has a video, and
/// the reward for the watched video is claimed from the server.
/// </summary>
public sealed class RewardedVideoController : LazyPersistentSingleton<RewardedVideoController>
{
    /// <summary>
    /// Filled and sorted once in Awake, before any request can index it.
    /// </summary>
    private readonly List<IRewardedVideo> providers = new List<IRewardedVideo>();

    /// <summary>
    /// Index of the provider asked now; when it equals the provider count, every provider has
    /// refused.
    /// </summary>
    private int requestedProviderIndex;

    /// <summary>
    /// Non-null only while a request is in flight; cleared on completion or when no provider has a
    /// video.
    /// </summary>
    private Action<IRewardedVideo> onVideoWatched;

    private void Awake()
    {
        providers.Add(new TapJoyRewardedVideo(0));
        // Ascending comparison, so a provider with a lower Priority value is asked first.
        providers.Sort((provider1, provider2) => provider1.Priority.CompareTo(provider2.Priority));

        foreach (var provider in providers)
        {
            provider.RewardedVideoAvailableResponse += Provider_RewardedVideoAvailableResponse;
            provider.RewardedVideoNotAvailableResponse += Provider_RewardedVideoNotAvailableResponse;
            provider.RewardedVideoComplete += Provider_RewardedVideoComplete;
        }
    }

    /// <summary>
    /// Shows the shop's rewarded video; once it is watched, the shop's gold reward is claimed.
    /// </summary>
    public void ShowRewardedVideo()
    {
        ShowVideo(ClaimShopReward);
    }

    /// <summary>
    /// Shows a rewarded video; once it is watched, the broken skills get the free repair.
    /// </summary>
    public void ShowRepairVideo(BrokenSkill[] brokenSkills)
    {
        ShowVideo(provider =>
        {
            foreach (var brokenSkill in brokenSkills)
            {
                GameContext.Game.Player.Army.RepairSkill(brokenSkill.SoldierId, brokenSkill.Skill.SlotIndex, true);
            }
        });
    }

    private void ShowVideo(Action<IRewardedVideo> onVideoWatched)
    {
        this.onVideoWatched = onVideoWatched;
        // Each new request starts again from the first provider in priority order.
        requestedProviderIndex = 0;
        RequestVideo();
    }

    private void RequestVideo()
    {
        // With no providers, or all of them refusing, the callback is dropped, so nothing is shown
        // and nothing is rewarded.
        if (requestedProviderIndex >= providers.Count)
        {
            Logger.LogWarning("No rewarded video is available.", "ADVERTISEMENT");
            onVideoWatched = null;
            return;
        }

        var provider = providers[requestedProviderIndex];
        provider.SetUserId(GameContext.Game.Player.Id);
        provider.Request();
    }

    private void ClaimShopReward(IRewardedVideo provider)
    {
        var configProvider = new GameConfigProvider();
        // The configured gold amount is sent as a string, as is the resource type.
        string amount = configProvider.GetShopGoldReward().ToString();
        var component = GameContext.Game.ComponentContainer.GetComponent<IAdWatchingRewardComponent>();
        // The reward request names the provider that played the video.
        var operation = component.ReceiveAdWatchingResourceReward(ResourceType.Gold.ToString(), amount, provider.ProviderType);
        operation.Succeeded += Operation_Succeeded;
        operation.Send();
    }

    private void Operation_Succeeded(ApplyAdRewardEventArgs e)
    {
        IHasResources resources = GameContext.Game.Player;
        // The player's resources are replaced by the server's values, not added to.
        resources.SetResources(e.Money, e.SkillPoints);
    }

    private bool IsRequested(IRewardedVideo provider)
    {
        // All three checks are needed: a request is in flight, the index is in range, and the
        // sender is the provider asked now.
        return onVideoWatched != null && requestedProviderIndex < providers.Count && providers[requestedProviderIndex] == provider;
    }

    private void Provider_RewardedVideoAvailableResponse(IRewardedVideo provider)
    {
        if (IsRequested(provider))
        {
            provider.Show();
        }
    }

    private void Provider_RewardedVideoNotAvailableResponse(IRewardedVideo provider)
    {
        if (IsRequested(provider))
        {
            requestedProviderIndex++;
            RequestVideo();
        }
    }

    private void Provider_RewardedVideoComplete(IRewardedVideo provider)
    {
        if (IsRequested(provider))
        {
            // Cleared before the call, so a handler that starts a new video keeps its own
            // callback, and a repeated complete event does nothing.
            var handler = onVideoWatched;
            onVideoWatched = null;
            handler(provider);
        }
    }
}
