/*
 * A tutorial location condition that passes only while the current game location is a battle.
 */
namespace Tutorial
{
    public class BattleLocation : Location
    {
        public override bool Check()
        {
            var location = GameContext.Game.CurrentLocation;
            // global:: is required because this class is also named BattleLocation; without it,
            // the test would check for the tutorial type instead.
            var isRightLocation = location is global::BattleLocation;

            return isRightLocation;
        }
    }
}
