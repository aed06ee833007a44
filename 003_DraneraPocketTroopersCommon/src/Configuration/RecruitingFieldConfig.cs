/*
 * Configures rookie recruiting: limits, free-generation refresh timing, per-type generation costs
 * and which soldier classes become available. Default classes are listed directly. Other classes
 * are unlocked by a campaign mission or by a VIP campaign count and stage, and the two finders
 * look these up. The lists start empty and are filled in place, since their setters are private.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RecruitingFieldConfig
    {
        public RecruitingFieldConfig()
        {
            this.DefaultClasses = new List<SoldierClass>();
            this.CampaignClasses = new List<CampaignDependentClassConfig>();
            this.VipCampaignClasses = new List<VipCampaignDependentClassConfig>();
            this.RookiesGenerationCosts = new List<TypeDependentGenerationCost>();
        }

        public int RookiesLimit { get; set; }

        public TimeSpan FreeGenerationCountRefreshInterval { get; set; }

        public int FreeGenerationCountLimit { get; set; }

        public IList<SoldierClass> DefaultClasses { get; private set; }

        public IList<CampaignDependentClassConfig> CampaignClasses { get; private set; }

        public IList<VipCampaignDependentClassConfig> VipCampaignClasses { get; private set; }

        public IList<TypeDependentGenerationCost> RookiesGenerationCosts { get; private set; }

        /// <summary>
        /// Flattens the SoldierClasses of every entry whose MissionId equals missionId, in list
        /// order and keeping duplicates. It yields nothing when no entry matches. The query runs
        /// lazily, so it reflects CampaignClasses as they stand at enumeration time.
        /// </summary>
        public IEnumerable<SoldierClass> FindNewCampaignClasses(string missionId)
        {
            return from classConfig in this.CampaignClasses
                   where classConfig.MissionId == missionId
                   from dependency in classConfig.SoldierClasses
                   select dependency;
        }

        /// <summary>
        /// An entry contributes its classes only when all three keys match: count, campaign id and
        /// stage id.
        /// </summary>
        public IEnumerable<SoldierClass> FindNewVipCampaignClasses(int count, string vipCampaignId, string stageId)
        {
            return from vipClass in this.VipCampaignClasses
                   where vipClass.VipCampaignCount == count && vipClass.VipCampaignId == vipCampaignId
                   && vipClass.VipCampaignStageId == stageId
                   from vipDependency in vipClass.SoldierClasses
                   select vipDependency;
        }
    }
}
