/*
 * Soldier classes unlocked when a VIP campaign's count, id and stage id all match, as tested by
 * RecruitingFieldConfig.FindNewVipCampaignClasses.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class VipCampaignDependentClassConfig
    {
        public VipCampaignDependentClassConfig()
        {
            this.SoldierClasses = new List<SoldierClass>();
        }

        public int VipCampaignCount { get; set; }

        public string VipCampaignId { get; set; }

        public string VipCampaignStageId { get; set; }

        public IList<SoldierClass> SoldierClasses { get; private set; }
    }
}
