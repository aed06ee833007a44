/*
 * Models a weapon built from an attack configuration. It tracks ammo in a clip, the damage and hit
 * chance of a shot, and an inclusive attack range. Attack spends one burst's worth of ammo and
 * then raises the Attacked event, throwing when the clip can't cover a full burst. Reload and
 * IncreaseAmmoCapacity both refill the clip to capacity. CanAttackTarget combines the ammo check
 * with the range check for callers choosing targets.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics
{
    public class Weapon
    {
        #region Constructor

        public Weapon(AttackConfig configuration)
        {
            Name = configuration.Weapon;
            Weight = configuration.WeaponWeight;
            MaxAttackRange = configuration.MaxRange;
            MinAttackRange = configuration.MinRange;
            MinShotDamage = configuration.MinDmg;
            MaxShotDamage = configuration.MaxDmg;
            ShotHitChance = configuration.HitChance;
            AmmoCapacity = configuration.AmmoCapacity;
            // The clip starts full.
            AmmoCurrent = configuration.AmmoCapacity;
            // Consumption is per attack, not per shot: 2 rounds per shot with a burst of 3 uses 6.
            AmmoConsumption = configuration.AmmoConsumption * configuration.Burst;
            Burst = configuration.Burst;
            ShotDamageArea = configuration.AdditionalDamageArea;
        }

        #endregion

        #region Public events

        public event EventHandler<EventArgs> Attacked;

        #endregion

        #region Public properties

        public WeaponName Name { get; private set; }

        public int Weight { get; private set; }

        public int AmmoConsumption { get; private set; }

        public int AmmoCapacity { get; private set; }

        public int Burst { get; private set; }

        public int AmmoCurrent { get; private set; }

        public int MinShotDamage { get; private set; }

        public int MaxShotDamage { get; private set; }

        public int ShotDamageArea { get; private set; }

        public int MinAttackRange { get; private set; }

        public int MaxAttackRange { get; private set; }

        public int ShotHitChance { get; private set; }

        public bool CanAttack
        {
            get
            {
                // Ammo must cover a whole burst. With capacity 10 and consumption 6, one attack
                // leaves 4 and the next is refused.
                return AmmoCurrent >= AmmoConsumption;
            }
        }

        #endregion

        #region Public methods

        public void Attack()
        {
            if (CanAttack)
            {
                // Ammo is deducted before the event fires, so handlers see the reduced count.
                AmmoCurrent -= AmmoConsumption;
                OnAttacked(EventArgs.Empty);
            }
            else
            {
                // A short clip throws rather than firing a partial burst.
                throw new InvalidOperationException("Can't attack. There is not enough ammo in the clip.");
            }
        }

        public void Reload()
        {
            AmmoCurrent = AmmoCapacity;
        }

        public bool IsTargetReachable(int distanceToTarget)
        {
            // Both range ends are inclusive: with range 1 to 5, distances 1 and 5 are reachable
            // and 0 is not.
            return MinAttackRange <= distanceToTarget && distanceToTarget <= MaxAttackRange;
        }

        public bool CanAttackTarget(int distanceToTarget)
        {
            return CanAttack && IsTargetReachable(distanceToTarget);
        }

        public void IncreaseAmmoCapacity(int additionalAmmo)
        {
            // Raising capacity also refills the clip to the new capacity.
            AmmoCapacity += additionalAmmo;
            AmmoCurrent = AmmoCapacity;
        }

        #endregion

        #region Protected methods

        protected virtual void OnAttacked(EventArgs e)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot null it.
            var handler = Attacked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
