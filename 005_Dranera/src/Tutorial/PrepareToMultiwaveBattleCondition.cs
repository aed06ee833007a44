using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds while the player prepares the squad for the next wave of a multiwave battle.
    /// </summary>
    public class PrepareToMultiwaveBattleCondition : Condition
    {
        public override bool Check()
        {
            return Location.Check(Location.MULTIWAVE_BATTLE) && Location.Check(Location.BATTLE_PREPARATION);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
        }
    }
}
