/*
 * Bundles a simulation's random seed, its battle setup and the ordered list of actions it
 * produced. AddActionLog appends every log except the shared ActionLog.Empty instance. ToString
 * prints the seed, the battle and the actions numbered from 1.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System.Collections.Generic;
    using System.Text;
    using Dranera.PocketTroopers.Common.Utils;

    public class SimulationInfo
    {
        public SimulationInfo(int seed, BattleInfo battleInfo)
        {
            AssertUtils.NotNull(battleInfo, "battleInfo");

            Seed = seed;
            this.BattleInfo = battleInfo;
            ActionLogs = new List<ActionLog>();
        }

        private SimulationInfo()
        {
        }

        public int Seed { get; private set; }

        public BattleInfo BattleInfo { get; private set; }

        /// <summary>
        /// Backed by a List but exposed as IEnumerable; AddActionLog casts it back to ICollection
        /// to append.
        /// </summary>
        public IEnumerable<ActionLog> ActionLogs { get; private set; }

        public void AddActionLog(ActionLog log)
        {
            AssertUtils.NotNull(log, "log");

            // ActionLog does not overload !=, so this is a reference comparison. A separately
            // built log named ActionName.None is still kept.
            if (log != ActionLog.Empty)
            {
                ((ICollection<ActionLog>)ActionLogs).Add(log);
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Seed: " + Seed);
            sb.AppendLine(BattleInfo.ToString());

            var i = 0;
            foreach (var log in ActionLogs)
            {
                sb.AppendLine((++i) + ". " + log);
            }

            return sb.ToString();
        }
    }
}
