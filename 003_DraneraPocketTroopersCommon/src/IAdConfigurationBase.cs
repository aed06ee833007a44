/*
 * Contract for ad settings: the daily ticket limit, the price, caps on gold, skill point and cash
 * rewards, and minimum and maximum time intervals for each reward kind. The cash cap and resource
 * rewards take the player's daily cash income as input.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public interface IAdConfigurationBase
    {
        int AdTicketsDayLimit { get; }

        int AdPrice { get; }

        int AdTicketsForBattle { get; }

        TimeSpan VipSubscriptionProlongInterval { get; }

        int GoldRewardMax { get; }

        int SkillPointsRewardMax { get; }

        int BattleConsumableLimit { get; }

        int GetCashRewardMax(int dayIncomeCash);
        
        PlayerReward GetResourceReward(ResourceType resourceType, int requestAmount, int dayIncomeCash);

        TimeSpan GetTimeRewardIntervalMin(AdRewardName adRewardName);

        TimeSpan GetTimeRewardIntervalMax(AdRewardName adRewardName);
    }
}
