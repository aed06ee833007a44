using System;

namespace Dranera.PocketTroopers
{
    public interface IVideoAdvertisingConfiguration
    {
        int GetAdTicketsDayLimit();

        int GetAdTicketsForBattle();

        int GetAdPrice();

        /// <summary>
        /// Both the interval and the reduction vary by SoldierState. The recruit variants take no
        /// state.
        /// </summary>
        float GetVideoAdDontShowIntervalByState(SoldierState soldierState);

        float GetStateReductionForVideoAdWatching(SoldierState soldierState);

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
