/*
 * Pairs a VIP campaign stage, by campaign id and stage id, with its reward type.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class VipCampaignStagePresentationConfig
    {
        public string VipCampaignId { get; set; }

        public string StageId { get; set; }

        public VipCampaignStageRewardType RewardType { get; set; }
    }
}
