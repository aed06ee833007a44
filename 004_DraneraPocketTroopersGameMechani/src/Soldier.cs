/*
 * Models one combatant in an arena battle: its stats live in a SoldierParameters object, and it
 * also holds a list of actions, a weapon inventory, an optional grid position and kill experience.
 * Combat runs through CauseDamage on the attacker, which calls the target's private Damage. If
 * that hit kills the target, Death picks a fatal wound and removes the target from its Arena, and
 * the attacker gains a kill and experience, which raises ExperienceKillsChanged. Random weapon
 * choice, initiative, action picks and fatal wounds all draw on the Arena as the random source, so
 * Arena must be assigned before those calls. Distance and movement queries need SetPosition to
 * have been called first.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.PocketTroopers.GameMechanics.Actions;
using System.Collections.Generic;

namespace Dranera.PocketTroopers.GameMechanics
{
    public class Soldier
    {
        /// <summary>
        /// Holds at most one IReplaceableAction: AddAction routes a second one into the existing
        /// one instead of adding it, and GetCurrentReplaceableAction throws if two are found.
        /// </summary>
        private readonly ICollection<SoldierAction> actions = new List<SoldierAction>();
        private readonly ISimulationConfiguration simulationConfiguration;
        /// <summary>
        /// Stats are read and written on this object in place; Health and ChangeParameter change
        /// its fields directly rather than keeping a separate copy.
        /// </summary>
        private readonly SoldierParameters parameters;
        private readonly ICollection<Weapon> weapons = new List<Weapon>();
        /// <summary>
        /// Null means the soldier is not placed; ResetPosition returns it to that state.
        /// </summary>
        private Position position;
        /// <summary>
        /// Backing field so the ExperienceKills setter can compare old and new values and raise the
        /// event only on a real change.
        /// </summary>
        private int experienceKills;

        /// <summary>
        /// Class and level are stored unchecked; Arena and Army are assigned later through their
        /// internal setters.
        /// </summary>
        public Soldier(SoldierIdentity id, SoldierClass soldierClass, int level, SoldierParameters soldierParameters, ISimulationConfiguration simulationConfiguration)
        {
            AssertUtils.NotNull(id, "id");
            AssertUtils.NotNull(soldierParameters, "soldierParameters");
            AssertUtils.NotNull(simulationConfiguration, "simulationConfiguration");

            Id = id;
            Class = soldierClass;
            Level = level;
            parameters = soldierParameters;
            this.simulationConfiguration = simulationConfiguration;
        }

        public event EventHandler<ExperienceChangedEventArgs> ExperienceKillsChanged;

        public SoldierIdentity Id { get; private set; }

        public SoldierClass Class { get; private set; }

        public int Level { get; private set; }

        public int Attack
        {
            get { return parameters.Attack; }
        }

        public int Defense
        {
            get { return parameters.Defense; }
        }

        public int Accuracy
        {
            get { return parameters.Accuracy; }
        }

        public int Speed
        {
            get { return parameters.Speed; }
        }

        public int MaxHealth
        {
            get { return parameters.MaxHealth; }
        }

        public int Health
        {
            get { return parameters.Health; }
            private set { parameters.Health = value; }
        }

        public int KillsMade { get; private set; }

        public int ExperienceKills
        {
            get { return experienceKills; }
            private set
            {
                // A zero kill reward leaves the value unchanged, so no event is raised for it.
                if (experienceKills != value)
                {
                    var oldValue = experienceKills;
                    experienceKills = value;
                    OnExperienceKillsChanged(new ExperienceChangedEventArgs(oldValue, experienceKills));
                }
            }
        }

        public int ExperienceAlive
        {
            get
            {
                // A dead soldier earns nothing; a living one gets 1 plus the army's kill
                // experience scaled by the configured factor, e.g. 10 kills at factor 0.25 gives
                // 2.5, which Math.Round takes to 2 (to even), so 3. Needs Army to be set.
                return IsDead ? 0 : (1 + (int)Math.Round(Army.ExperienceKills * simulationConfiguration.ExperienceAliveFactor));
            }
        }

        public int ExperienceGained
        {
            get { return ExperienceKills + ExperienceAlive; }
        }

        public WoundName FatalWound { get; private set; }

        public int Initiative { get; private set; }

        public Arena Arena { get; internal set; }

        public Army Army { get; internal set; }

        public Weapon CurrentWeapon { get; private set; }

        public SoldierIdentity DefaultTarget { get; set; }

        public bool HasPosition
        {
            get { return position != null; }
        }

        public Position Position
        {
            get
            {
                // Throws instead of returning null, so callers that may run before placement must
                // test HasPosition first.
                if (!HasPosition)
                    throw new InvalidOperationException("Position was not set.");

                return position;
            }
        }

        public bool IsDead
        {
            // Any health at or below zero counts as dead; Death then sets health to exactly 0.
            get { return Health <= 0; }
        }

        public bool IsWounded
        {
            // Dead soldiers are never reported as wounded.
            get { return !IsDead && Health < MaxHealth; }
        }

        public bool IsDeafened { get; set; }

        public bool IsResistant { get; set; }

        public bool IsInvisible { get; set; }

        public bool IsImmovable { get; set; }

        public Soldier Target { get; private set; }

        public void AddAction(SoldierAction action)
        {
            AssertUtils.NotNull(action, "action");

            // A replaceable action does not join the list when one already exists: the existing
            // action absorbs it via ReplaceWith, and the passed object itself is not stored. Other
            // actions, and the first replaceable one, are simply appended, and the same instance
            // can be added twice.
            var replaceableAction = action as IReplaceableAction;
            if (replaceableAction != null)
            {
                var currentReplaceableAction = GetCurrentReplaceableAction();

                if (currentReplaceableAction != null)
                {
                    currentReplaceableAction.ReplaceWith(replaceableAction);
                    return;
                }
            }

            actions.Add(action);
        }

        public void RemoveAction(SoldierAction action)
        {
            AssertUtils.NotNull(action, "action");
            // Removing an action that is not present does nothing.
            actions.Remove(action);
        }

        public void AddWeapon(Weapon weapon)
        {
            AssertUtils.NotNull(weapon, "weapon");
            weapons.Add(weapon);
        }

        public void CauseDamage(Soldier target, int damage, bool isCrit)
        {
            AssertUtils.NotNull(target, "target");

            // Hitting an already dead target is ignored, so a corpse can't be killed again for
            // extra kills or experience.
            if (target.IsDead)
                return;

            target.Damage(damage, isCrit);

            // Only the hit that brings the target to zero or below credits the kill.
            if (target.IsDead)
            {
                KillsMade += 1;
                ExperienceKills += GetExperienceKillReward(target);
            }
        }

        public void ChangeParameter(BaseParameter parameter, int addValue)
        {
            // Dead soldiers keep their stats. Parameters not listed in the switch, such as speed,
            // are ignored.
            if (IsDead)
                return;

            switch (parameter)
            {
                case BaseParameter.Accuracy:
                    parameters.Accuracy += addValue;
                    break;
                case BaseParameter.Attack:
                    parameters.Attack += addValue;
                    break;
                case BaseParameter.Defense:
                    parameters.Defense += addValue;
                    break;
                case BaseParameter.HealthPoints:
                    // Raising max health also heals by the same amount, e.g. 80/100 with +20
                    // becomes 100/120; with -20 it becomes 60/80.
                    parameters.MaxHealth += addValue;
                    AddHealth(addValue);
                    break;
            }
        }

        public int AddHealth(int amount)
        {
            var oldHealth = Health;
            // Healing is capped at MaxHealth and the actual change is returned, e.g. 90/100 plus
            // 30 gives 100 and returns 10. Negative amounts lower health and return a negative
            // change.
            Health = Math.Min(Health + amount, MaxHealth);
            return Health - oldHealth;
        }

        public SoldierAction GetActiveRandomAction(ActionPhase phase)
        {
            // Picks among actions that match the phase, are available and are active, weighted by
            // each action's Weight.
            var actions = GetAvailableActions(phase).Where(action => action.IsActive);

            return actions.SelectWeightedRandom(action => action.Weight, RandomService);
        }

        public IEnumerable<SoldierAction> GetAvailablePassiveActions(ActionPhase phase)
        {
            // ToList takes a snapshot, so callers are unaffected by later AddAction or
            // RemoveAction calls.
            return GetAvailableActions(phase)
                .Where(action => !action.IsActive)
                .ToList();
        }

        public IEnumerable<AttackAction> GetAttackActions()
        {
            return actions.OfType<AttackAction>().ToList();
        }

        public IEnumerable<Weapon> GetWeapons()
        {
            return weapons.ToList();
        }

        /// <summary>
        /// The default target wins only when it is alive, a weapon is in hand and that weapon
        /// reaches it; otherwise the Arena picks a random enemy.
        /// </summary>
        public void SelectTarget()
        {
            if (IsDead)
                throw new InvalidOperationException("Can't select target. Soldier is already dead.");

            var target = TryGetDefaultTarget();

            if (target != null)
            {
                Target = target;
                return;
            }

            Target = Arena.GetRandomEnemy(this);
        }

        public void RevealWeapon()
        {
            if (IsDead)
                throw new InvalidOperationException("Can't select weapon. Soldier is already dead.");

            if (CurrentWeapon != null)
                throw new InvalidOperationException("Can't reveal weapon. Soldier already has weapon in his hands. Use change weapon instead.");

            // Picks any weapon from the inventory at random.
            CurrentWeapon = weapons.SelectRandom(RandomService);
        }

        public void RevealWeapon(WeaponName weaponName)
        {
            if (IsDead)
                throw new InvalidOperationException("Can't select weapon. Soldier is already dead.");

            if (CurrentWeapon != null)
                throw new InvalidOperationException("Can't reveal weapon. Soldier already has weapon in his hands. Use change weapon instead.");


            if (!HasWeapon(weaponName))
                throw new InvalidOperationException("Can't reveal weapon. Soldier doesn't have the provided weapon.");

            // After the HasWeapon check, First takes the earliest weapon with that name if there
            // are several.
            CurrentWeapon = weapons.First(item => item.Name == weaponName);
        }

        public void ChangeWeapon()
        {
            if (IsDead)
                throw new InvalidOperationException("Can't change weapon. Soldier is already dead.");

            if (CurrentWeapon == null)
                throw new InvalidOperationException("Can't change weapon. Soldier does not have weapon in his hands. Use reveal weapon instead.");

            // Chooses randomly among weapons not equal to the one in hand.
            CurrentWeapon = weapons.SelectRandom(weapon => !weapon.Equals(CurrentWeapon), RandomService);
        }

        public void HideWeapon()
        {
            if (IsDead)
                throw new InvalidOperationException("Can't hide weapon. Soldier is already dead.");

            if (CurrentWeapon == null)
                throw new InvalidOperationException("Can't hide weapon. Soldier does not have weapon in his hands.");

            CurrentWeapon = null;
        }

        public void DropWeapon()
        {
            if (IsDead)
                throw new InvalidOperationException("Can't drop weapon. Soldier is already dead.");

            if (CurrentWeapon == null)
                throw new InvalidOperationException("Can't drop weapon. Soldier does not have weapon in his hands.");

            // Unlike HideWeapon, the weapon also leaves the inventory, so it can't be revealed
            // again.
            weapons.Remove(CurrentWeapon);
            CurrentWeapon = null;
        }

        public bool IsCurrentWeapon(WeaponName weapon)
        {
            return CurrentWeapon != null && CurrentWeapon.Name == weapon;
        }

        public bool HasSpareWeaponToAttackTarget()
        {
            if (!HasPosition)
                throw new InvalidOperationException("Can't check spare weapon. Soldier's position is not set.");

            // With no target there is nothing to reach. Only weapons other than the one in hand
            // are checked against the distance.
            if (Target == null)
                return false;

            var distanceToTarget = GetDistanceToTarget();

            return weapons.Any(item => !item.Equals(CurrentWeapon) && item.CanAttackTarget(distanceToTarget));
        }

        public bool HasWeapon(WeaponName weaponName)
        {
            var isWeaponFound = weapons.Any(item => item.Name == weaponName);
            return isWeaponFound;
        }

        public void UpdateInitiative()
        {
            // Speed scaled by a random roll, e.g. speed 10 and a roll of 75 gives 750.
            Initiative = Speed * RandomService.Range(50, 100);
        }

        public bool CanMove()
        {
            // True as soon as any neighbouring cell is valid and empty. A soldier on an arena but
            // without a position throws from Position.
            if (Arena == null || IsDead || IsImmovable)
                return false;

            foreach (var direction in Directions.All)
            {
                var newPositionForDirection = Position.Move(direction);

                if (Arena.IsPositionValid(newPositionForDirection) && Arena.IsPositionEmpty(newPositionForDirection))
                    return true;
            }

            return false;
        }

        public int GetDistanceToTarget()
        {
            if (!HasPosition)
                throw new InvalidOperationException("Can't get distance to the target. Soldier's position is not set.");

            // -1 means no target. A target without a position throws when its Position is read.
            if (Target == null)
                return -1;

            return Position.GetDistanceTo(Target.Position);
        }

        public int GetDistanceToSoldier(Soldier soldier)
        {
            AssertUtils.NotNull(soldier, "soldier");

            if (!HasPosition)
                throw new InvalidOperationException("Can't get distance to another soldier.Current soldier's position is not set.");

            return Position.GetDistanceTo(soldier.Position);
        }

        public bool IsSoldierAlongside(Soldier soldier)
        {
            AssertUtils.NotNull(soldier, "soldier");

            if (!HasPosition)
                throw new InvalidOperationException("Can't get distance to another soldier.Current soldier's position is not set.");

            return Position.IsAlongside(soldier.Position);
        }

        public void IncreaseWeaponsClip(IList<WeaponName> weaponsList, int additionalAmmo)
        {
            // Names not in the inventory are skipped, and only the first weapon with a given name
            // is raised. A name listed twice raises its capacity twice.
            foreach (var weaponName in weaponsList)
            {
                var weapon = weapons.FirstOrDefault(item => item.Name == weaponName);

                if (weapon != null)
                    weapon.IncreaseAmmoCapacity(additionalAmmo);
            }
        }

        /// <summary>
        /// Internal, so only this assembly places or clears the soldier.
        /// </summary>
        internal void SetPosition(Position newPosition)
        {
            position = newPosition;
        }

        internal void ResetPosition()
        {
            position = null;
        }

        protected virtual void OnExperienceKillsChanged(ExperienceChangedEventArgs e)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call can't cause a null invocation.
            EventHandler<ExperienceChangedEventArgs> handler = ExperienceKillsChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The Arena doubles as the random source; this throws for a soldier not on an arena.
        /// </summary>
        private IRandomService RandomService
        {
            get
            {
                if (Arena == null)
                    throw new InvalidOperationException("Soldier is not on arena.");

                return Arena;
            }
        }

        private void Damage(int damage, bool isCrit)
        {
            // Overdamage must use health from before the hit, so it is computed before health is
            // reduced.
            var overdamage = GetOverdamage(damage);
            Health -= damage;

            if (IsDead)
                Death(overdamage, isCrit);
        }

        private double GetOverdamage(int damage)
        {
            // The excess of damage over remaining health, as a fraction of max health, e.g. health
            // 20, max 100, damage 50 gives 0.3; damage below health gives 0.
            return Math.Max((double)(damage - Health) / (double)MaxHealth, 0.0);
        }

        private void Death(double overdamage, bool isCrit)
        {
            // The wound is chosen before health is set to 0, and the soldier is then taken off the
            // arena.
            FatalWound = GetFatalWound(overdamage, isCrit);
            Health = 0;
            Arena.RemoveSoldier(this);
        }

        private WoundName GetFatalWound(double overdamage, bool isCrit)
        {
            // Only soldiers in the Defender camp get a rolled wound, based on overdamage, crit,
            // level and the army's game rating, so Army must be set; all others get None.
            return Id.Camp == Camp.Defender
                ? simulationConfiguration.GetFatalWound(overdamage, isCrit, Level, Army.GameRating, RandomService)
                : WoundName.None;
        }

        private int GetExperienceKillReward(Soldier killedSoldier)
        {
            // The reward depends only on the victim's level and class, not on the killer.
            return simulationConfiguration.GetExperienceKillReward(killedSoldier.Level, killedSoldier.Class);
        }

        private IEnumerable<SoldierAction> GetAvailableActions(ActionPhase phase)
        {
            // Phase is used as a bit mask: an action matches when its phase includes every bit of
            // the requested phase, e.g. an action flagged for two phases matches a request for
            // either one alone.
            return actions
                .Where(action => (action.Phase & phase) == phase && (bool) action.IsAvailable())
                .ToList();
        }

        private IReplaceableAction GetCurrentReplaceableAction()
        {
            var replaceableActions = actions.OfType<IReplaceableAction>().ToList();

            if(replaceableActions.Count == 0)
                return null;

            // More than one replaceable action can't be resolved to a single one to replace, so
            // this throws.
            if(replaceableActions.Count > 1)
                throw new InvalidOperationException("Soldier has more than one replaceable action.");

            return replaceableActions[0];
        }

        private Soldier TryGetDefaultTarget()
        {
            // Needs a weapon in hand, because the range check below uses the current weapon.
            if (DefaultTarget != null && CurrentWeapon != null)
            {
                var target = Arena.GetAliveSoldiers().FirstOrDefault(item => item.Id == DefaultTarget);

                if (target != null)
                {
                    var distanceToTarget = GetDistanceToSoldier(target);

                    if (CurrentWeapon.CanAttackTarget(distanceToTarget))
                        return target;
                }
            }

            return null;
        }
    }
}
