/*
 * Describes one campaign: version, name, campaign id, its list of stage configs and a set of
 * mission ids named after the features they unlock (farm, boss, daily boss, raid, ladder, VIP
 * campaign, chest providers, recruit rerolls and random skill generation).
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class CampaignConfig
    {
        #region Constructors

        public CampaignConfig()
        {
            // The stage list starts empty; its setter is private, so outside code adds stages
            // instead of replacing the list.
            StagesConfig = new List<CampaignStageConfig>();
        }

        #endregion Constructors

        #region Instance members

        public int Version { get; set; }
        public string Name { get; set; }
        public string CampaignId { get; set; }

        /// <summary>
        /// The unlock ids are plain strings and nothing here checks them against the mission ids
        /// listed in StagesConfig.
        /// </summary>
        public string UnlockFarmMissionId { get; set; }

        public string UnlockBossMissionId { get; set; }

        public string UnlockDailyBossMissionId { get; set; }

        public string UnlockRaidMissionId { get; set; }

        public string UnlockLadderMissionId { get; set; }

        public string UnlockVipCampaignMissionId { get; set; }

        public string UnlockChestProvidersMissionId { get; set; }

        public string UnlockRerollRecruitsMissionId { get; set; }

        public string UnlockRandomSkillGenerationMissionId { get; set; }

        public IList<CampaignStageConfig> StagesConfig { get; private set; }

        #endregion Instance members
    }
}
