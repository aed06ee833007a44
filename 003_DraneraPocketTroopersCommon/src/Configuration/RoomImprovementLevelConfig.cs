/*
 * One level of a room improvement: its upgrade cost, an optional prerequisite improvement with its
 * required level, and an icon id.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class RoomImprovementLevelConfig
    {
        public RoomImprovementLevelConfig()
        {
            // Cost defaults to Money.Zero so a level with no configured cost is free.
            this.UpgradeCost = Money.Zero;
        }

        public int Level { get; set; }

        public Money UpgradeCost { get; set; }

        public RoomImprovementName? RequiredImprovementName { get; set; }

        public int RequiredImprovementLevel { get; set; }

        public string IconId { get; set; }
    }
}
