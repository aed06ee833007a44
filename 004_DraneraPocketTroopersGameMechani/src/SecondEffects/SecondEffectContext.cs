/*
 * Carries one action's data to its second effects: the acting soldier, the action log whose damage
 * entries the effects update, the action's success flag, and the targets to affect.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public class SecondEffectContext
    {
        /// <summary>
        /// Starts empty, so an effect applied before AddTargets is called reaches no one.
        /// </summary>
        private List<Soldier> effectTargets = new List<Soldier>(); 
        
        public SecondEffectContext(Soldier soldier, ActionLog log, bool actionResult)
        {
            Soldier = soldier;
            Log = log;
            ActionResult = actionResult;
        }

        public Soldier Soldier { get; private set; }

        public ActionLog Log { get; private set; }

        public IEnumerable<Soldier> Targets
        {
            get
            {
                return effectTargets;
            }
        }

        public bool ActionResult { get; private set; }

        public void AddTargets(IEnumerable<Soldier> targets)
        {
            AssertUtils.NotNull(targets, "targets");
            // Appends without removing duplicates, so a soldier added twice is affected twice.
            effectTargets.AddRange(targets);
        }
    }
}
