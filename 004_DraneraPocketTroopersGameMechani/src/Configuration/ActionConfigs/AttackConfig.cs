/*
 * Weapon attack settings: ammunition, burst, damage range, area, range limits, hit chance, crit
 * multiplier and an optional second effect. GasAttackAction uses AdditionalDamageArea as its
 * target radius. Clone copies the members and also clones the second-effect config when present,
 * so a clone's effect settings can change without touching the original.
 */
using System;

using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	public class AttackConfig : ICloneable
	{
	    public WeaponName Weapon { get; set; }
        public int WeaponWeight { get; set; }
        public int AmmoConsumption { get; set; }
        public int AmmoCapacity { get; set; }
		public int Burst { get; set; }
		public int MinDmg { get; set; }
		public int MaxDmg { get; set; }
		public int AdditionalDamageArea { get; set; }
		public int MinRange { get; set; }
		public int MaxRange { get; set; }
		public int HitChance { get; set; }
		public double CritMultiplier { get; set; }
        public SecondEffectType SecondEffect { get; set; }
        public SecondEffectConfig SecondEffectConfig { get; set; }

		#region ICloneable Members

		public virtual object Clone()
		{
			var clone = (AttackConfig)MemberwiseClone();
            if (SecondEffectConfig != null)
            {
			    clone.SecondEffectConfig = (SecondEffectConfig)SecondEffectConfig.Clone();
            }
            return clone;
		}
		#endregion
	}
}
