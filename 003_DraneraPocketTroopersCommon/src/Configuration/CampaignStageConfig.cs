/*
 * One campaign stage: its index, the mission ids it contains and a list of chest qualities as its
 * reward. Both lists start empty and have private setters, so outside code fills them rather than
 * replacing them.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class CampaignStageConfig
    {
        #region Constructors

        public CampaignStageConfig()
        {
            Missions = new List<string>();
            Reward = new List<ChestQuality>();
        }

        #endregion Constructors

        #region Instance members

        public int StageIndex { get; set; }

        public IList<string> Missions { get; private set; }

        public IList<ChestQuality> Reward { get; private set; }

        #endregion Instance members
    }
}
