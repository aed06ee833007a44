/*
 * A tutorial location condition that passes only during a battle while soldier arrangement is in
 * progress. The current location must be the global BattleLocation type, and the BattleVisualizer
 * singleton must exist and report IsSoldiersArrangementInProgress.
 */
namespace Tutorial
{
    public class BattleSoldiersArrangementLocation : Location
    {
        public override bool Check()
        {
            var isRightLocation = IsBattleGameLocation();
            var battleVisualizer = Singleton<BattleVisualizer>.Instance;
            // The instance is tested through its implicit bool conversion before the property is
            // read, so a missing visualizer gives false.
            var isSoldiersArrangement = battleVisualizer && battleVisualizer.IsSoldiersArrangementInProgress;
            var isSoldiersArrangementLocation = isRightLocation && isSoldiersArrangement;

            return isSoldiersArrangementLocation;
        }

        private bool IsBattleGameLocation()
        {
            var location = GameContext.Game.CurrentLocation;
            // global:: selects the game's BattleLocation rather than the tutorial class of the
            // same name.
            var isRightLocation = location is global::BattleLocation;

            return isRightLocation;
        }
    }
}
