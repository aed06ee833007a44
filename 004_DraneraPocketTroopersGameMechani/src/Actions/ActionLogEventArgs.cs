/*
 * Event payload that hands an ActionLog to handlers. InvisibleAction's attack-start handler writes
 * a parameter into the log it receives.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class ActionLogEventArgs : EventArgs
    {
        public ActionLogEventArgs(ActionLog actionLog)
        {
            ActionLog = actionLog;
        }

        public ActionLog ActionLog { get; private set; }
    }
}
