/*
 * Records one simulation action as its name, an optional acting soldier and a parameter bag. The
 * soldier-bound constructor chains to the name-only one, so Parameters is never null after either
 * public constructor. A single shared Empty instance stands for "no action".
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using Dranera.PocketTroopers.Common.Utils;

    public class ActionLog
    {
        /// <summary>
        /// Shared by reference; SimulationInfo.AddActionLog compares logs against this instance to
        /// skip it.
        /// </summary>
        private static readonly ActionLog emptyLog = new ActionLog(ActionName.None);

        public ActionLog(SoldierIdentity soldierId, ActionName actionName, LogParameters parameters = null)
            : this(actionName, parameters)
        {
            // Runs after the chained constructor has already set ActionName and Parameters.
            AssertUtils.NotNull(soldierId, "soldierId");
            this.SoldierId = soldierId;
        }

        public ActionLog(ActionName actionName, LogParameters parameters = null)
        {
            this.ActionName = actionName;
            this.Parameters = parameters ?? new LogParameters();
        }

        private ActionLog()
        {
        }

        public static ActionLog Empty
        {
            get { return emptyLog; }
        }

        public SoldierIdentity SoldierId { get; private set; }

        public ActionName ActionName { get; private set; }

        public LogParameters Parameters { get; private set; }

        public override string ToString()
        {
            return string.Format("[{0}] SoldierId: {1}, Parameters:{{{2}}}", ActionName, SoldierId, Parameters);
        }
    }
}
