using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A rewarded video of one ads provider: Request answers whether a video is available, Show plays
/// it, and RewardedVideoComplete reports that the player watched it to the end.
/// </summary>
public interface IRewardedVideo
{
    event Action<IRewardedVideo> RewardedVideoAvailableResponse;

    event Action<IRewardedVideo> RewardedVideoNotAvailableResponse;

    event Action<IRewardedVideo> RewardedVideoComplete;

    AdsProviderType ProviderType { get; }

    /// <summary>
    /// Providers with a lower number are asked first.
    /// </summary>
    int Priority { get; set; }

    void SetUserId(string userId);

    void Request();

    void Show();
}
