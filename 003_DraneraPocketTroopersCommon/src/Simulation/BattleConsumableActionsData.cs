/*
 * Plain holder of four per-battle allowances: healings, resurrections, air strikes and help from
 * friends' soldiers. The parameterless constructor leaves all four at zero. The other sets them
 * once, because the setters are private.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public class BattleConsumableActionsData
    {
        public BattleConsumableActionsData()
        {
        }
        
        public BattleConsumableActionsData(int healingsCount, int resurrectionsCount, int airStrikesCount,
            int friendsSoldiersHelpCount)
        {
            this.HealingsCount = healingsCount;
            this.ResurrectionsCount = resurrectionsCount;
            this.AirStrikesCount = airStrikesCount;
            this.FriendsSoldiersHelpCount = friendsSoldiersHelpCount;
        }

        public int HealingsCount { get; private set; }

        public int ResurrectionsCount { get; private set; }

        public int AirStrikesCount { get; private set; }

        public int FriendsSoldiersHelpCount { get; private set; }
    }
}
