/*
 * Declares a video provider with a readable type and availability, a settable Priority, and a
 * RewardedVideoComplete event carrying ResponseEventArgs.
 */
using System;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface IVideoAdProvider
    {
        event Action<ResponseEventArgs> RewardedVideoComplete;

        AdsProviderType ProviderType { get; }

        bool IsVideoAvailable { get; }

        int Priority { get; set; }

        void ShowVideo(RequestEventArgs args);

        void SetUserData(PlayerProfileData userData);
    }
}
