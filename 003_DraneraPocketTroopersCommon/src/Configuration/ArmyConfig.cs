/*
 * Army-wide settings: the fighting squad limit, extra arsenal slots and their price, and the count
 * of free training resets. ArsenalExtraSlotsPrice starts as Money.Zero, not null.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ArmyConfig
    {
        public ArmyConfig()
        {
            ArsenalExtraSlotsPrice = Money.Zero;
        }

        public int FightingSquadLimit { get; set; }

        public int ArsenalExtraSlotsCount { get; set; }

        public Money ArsenalExtraSlotsPrice { get; set; }

        public int FreeTrainingResetsCount { get; set; }
    }
}
