using System;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface IVideoAdvertisingConfiguration
    {
        int GetAdTicketsDayLimit();

        int GetAdTicketsForBattle();

        int GetAdPrice();

        /// <summary>
        /// Both the interval and the reduction vary by SoldierStatus. The recruit variants take no
        /// state.
        /// </summary>
        float GetVideoAdDontShowIntervalByState(SoldierStatus soldierState);

        float GetStateReductionForVideoAdWatching(SoldierStatus soldierState);

        float GetRecruitDontShowInterval();

        float GetRecruitReduction();

        TimeSpan GetVipSubscriptionRewardTime();

        int GetShopGoldReward();

        /// <summary>
        /// Only the cash reward depends on an input, cashDayIncome.
        /// </summary>
        int GetShopCashReward(int cashDayIncome);

        int GetShopStarsReward();
    }
}
