/*
 * Starts a campaign mission and collects the campaign stage reward; neither call takes arguments.
 */
using Dranera.PocketTroopers.Common;

public interface ICampaignComponent : IMissionComponent
{
    InitiateCampaignMissionOperation InitiateMission();

    CollectCampaignStageRewardOperation CollectCampaignStageReward();
}
