/*
 * Event payload that carries the soldier who was hit and the DamageLog of that hit. DisarmAction
 * and RicochetAction read and change this log in their handlers.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class DamageEventArgs : EventArgs
    {
        public DamageEventArgs(Soldier victim, DamageLog damageLog)
        {
            Victim = victim;
            DamageLog = damageLog;
        }

        public Soldier Victim { get; private set; }
        public DamageLog DamageLog { get; private set; }
    }
}
