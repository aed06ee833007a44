/*
 * Daily boss mission settings: the rating required to unlock the next stage and a list of per-boss
 * opponent configs. The list is created empty in the constructor, so it can be filled without a
 * null check.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class DailyBossMissionsConfig
    {
        #region Constructors

        public DailyBossMissionsConfig()
        {
            OpponentsConfig = new List<DailyBossOpponentConfig>();
        }

        #endregion Constructors

        #region Instance members

        public int RequiredRatingForUnlockNextStage { get; set; }

        public IList<DailyBossOpponentConfig> OpponentsConfig { get; private set; }

        #endregion Instance members
    }
}
