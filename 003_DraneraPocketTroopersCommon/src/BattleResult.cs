/*
 * Outcomes a battle can end with, including the player leaving it.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum BattleResult
    {
        Win = 0,
        Draw = 1,
        Lost = 2,
        LeftBattle = 3,
    }
}
