/*
 * Upper bounds for attack skill damage, range, ammo and hit chance, plus IndicatorMaxValue.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class AttackSkillConfig
    {
        public int MaxDamage { get; set; }

        public int MaxRange { get; set; }

        public int MaxAmmo { get; set; }

        public int MaxHitChance { get; set; }

        public int IndicatorMaxValue { get; set; }
    }
}
