/*
 * Extends IMissionComponent with two calls that take string ids and return operation objects.
 */
namespace Dranera.PocketTroopers
{
    public interface IVipCampaignComponent : IMissionComponent
    {
        #region Vip campagin component methods

        InitiateVipCampaignMissionOperation InitiateMission(string missionId);

        CollectVipCampaignRewardOperation CollectStageReward(string vipCampaignId, string stageId);

        #endregion
    }
}
