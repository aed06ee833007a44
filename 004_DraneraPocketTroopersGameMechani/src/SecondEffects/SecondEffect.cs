/*
 * Base class for effects that may follow an action. Apply requires the acting soldier to be on an
 * arena and uses that arena as the random source. It calls the subclass's ApplyEffect only when
 * the interaction condition matches the action's result and the chance roll for EffectChance
 * passes.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public abstract class SecondEffect
    {
        protected SecondEffect(SecondEffectConfig config)
        {
            EffectChance = config.Chance;
            InteractionCondition = config.InteractionCondition;
        }

        public int EffectChance { get; private set; }

        public InteractionCondition InteractionCondition { get; private set; }

        public void Apply(SecondEffectContext context)
        {
            var soldier = context.Soldier;
            if (soldier.Arena == null)
            {
                // A soldier without an arena has no random source, so the effect cannot be rolled.
                throw new System.InvalidOperationException("Soldier is not on arena.");
            }

            var randomService = soldier.Arena;
            if (Check(context.ActionResult, randomService))
            {
                ApplyEffect(context);
            }
        }

        protected virtual bool Check(bool actionResult, IRandomService randomService)
        {
            // Because && short-circuits, no chance is rolled when the condition fails.
            return CheckInteractionCondition(actionResult) && randomService.CheckChanceInPercents(EffectChance);
        }

        protected abstract void ApplyEffect(SecondEffectContext context);

        private bool CheckInteractionCondition(bool actionResult)
        {
            // And always passes, Then passes only after a successful action, and Else only after a
            // failed one. Any other value throws NotImplementedException.
            switch (InteractionCondition)
            {
                case InteractionCondition.And:
                    return true;
                case InteractionCondition.Then:
                    return actionResult;
                case InteractionCondition.Else:
                    return !actionResult;
            }

            throw new System.NotImplementedException(string.Format("The interaction condition {0} is not supported yet.", InteractionCondition));
        }
    }
}
