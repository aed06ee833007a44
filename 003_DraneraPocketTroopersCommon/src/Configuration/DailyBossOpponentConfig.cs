/*
 * One daily boss: its id, a duration, a schedule and a list of stage configs, each pairing a stage
 * index with a mission id. The stage list starts empty; Schedule is not initialized and stays null
 * until it is set.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class DailyBossOpponentConfig
    {
        public DailyBossOpponentConfig()
        {
            StagesConfig = new List<DailyBossStageConfig>();
        }

        #region Instance members

        public string BossId { get; set; }

        public TimeSpan Duration { get; set; }
        public ScheduleData Schedule { get; set; }

        public IList<DailyBossStageConfig> StagesConfig { get; private set; }

        #endregion Instance members
    }
}
