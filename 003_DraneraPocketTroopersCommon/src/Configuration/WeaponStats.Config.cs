/*
 * Per-level weapon stats, read by SkillPresentationConfig's stat getters behind their Has flags.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class WeaponStatsConfig
    {
        public int Damage { get; set; }

        public int Range { get; set; }

        public int Accuracy { get; set; } // percent

        public int Ammo { get; set; } // magazine size, count
    }
}
