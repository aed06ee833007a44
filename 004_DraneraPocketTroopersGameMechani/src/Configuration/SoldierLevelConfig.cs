/*
 * Maps one soldier level to the experience reward given for it.
 */
using System.Xml.Serialization;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    public class SoldierLevelConfig
    {
        public int Level { get; set; }
        public int ExperienceReward { get; set; }
    }
}
