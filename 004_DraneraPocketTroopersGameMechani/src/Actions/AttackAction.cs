/*
 * Shared attack pipeline for soldier actions. The constructor copies weapon stats from the attack
 * config and tuning factors from the simulation config. Execute then runs a fixed sequence that
 * subclasses hook into: it validates and builds the log through the base class, raises Started,
 * calls ConsumeAttack, rolls hits, collects targets, applies damage to each target and finally
 * applies any second effect. Each hit's damage comes either from a successful crit roll or from a
 * normal roll, and one victim's hits are merged into a single log entry. Subclasses change
 * behaviour through the virtual stat properties and the Get and Consume hooks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;
using Dranera.PocketTroopers.GameMechanics.SecondEffects;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public abstract class AttackAction : SoldierAction
	{
		readonly int minShotDamage;
		readonly int maxShotDamage;
		readonly int minAttackRange;
		readonly int maxAttackRange;
		readonly int burst;
		readonly int shotDamageArea;
		readonly int shotHitChance;
		readonly double critMultiplier;
		readonly double attackFactor;
		readonly double defenseFactor;
		readonly double accuracyFactor;
		readonly double distanceFactor;
		readonly int critChanceBase;
		readonly int critChanceLimit;
		/// <summary>
		/// Created once per action from the configured effect kind; Execute checks it for null and
		/// skips the effect step when it is null.
		/// </summary>
		readonly SecondEffect secondEffect;

		/// <summary>
		/// Raised once per victim, after that victim's entry has been added to the shared
		/// DamageLog.
		/// </summary>
		public event EventHandler<DamageEventArgs> DamageApplied;
		public event EventHandler<ActionLogEventArgs> Started;

		protected abstract void ConsumeAttack();

		protected virtual int MinAttackRange { get { return minAttackRange; } }

		protected virtual int MaxAttackRange { get { return maxAttackRange; } }

		protected virtual int MinShotDamage { get { return minShotDamage; } }

		protected virtual int MaxShotDamage { get { return maxShotDamage; } }

		protected virtual int ShotDamageArea { get { return shotDamageArea; } }

		protected virtual int Burst { get { return burst; } }

		protected virtual int ShotHitChance { get { return shotHitChance; } }

		protected virtual SecondEffect SecondEffect 
		{ 
			get { return secondEffect; } 
		}

		protected AttackAction(Soldier soldier, AttackActionConfig actionConfig, SimulationFactorsConfig simulationFactorsConfig) 
			: base(soldier, actionConfig)
		{
			this.minShotDamage = actionConfig.AttackConfig.MinDmg;
			this.maxShotDamage = actionConfig.AttackConfig.MaxDmg;
			this.minAttackRange = actionConfig.AttackConfig.MinRange;
			this.maxAttackRange = actionConfig.AttackConfig.MaxRange;
			this.burst = actionConfig.AttackConfig.Burst;
			this.shotDamageArea = actionConfig.AttackConfig.AdditionalDamageArea;
			this.shotHitChance = actionConfig.AttackConfig.HitChance;
			this.critMultiplier = actionConfig.AttackConfig.CritMultiplier;

			this.attackFactor = simulationFactorsConfig.AttackFactor;
			this.defenseFactor = simulationFactorsConfig.DefenseFactor;
			this.accuracyFactor = simulationFactorsConfig.AccuracyFactor;
			this.distanceFactor = simulationFactorsConfig.DistanceFactor;
			this.critChanceBase = simulationFactorsConfig.CritChanceBase;
			this.critChanceLimit = simulationFactorsConfig.CritChanceLimit;

			this.secondEffect = SecondEffectFactory.CreateEffect(actionConfig.AttackConfig.SecondEffect, actionConfig.AttackConfig.SecondEffectConfig);
		}

		public override ActionLog Execute()
		{
			// base.Execute throws InvalidOperationException when IsAvailable fails, so for an
			// unavailable action nothing below runs and no attack is consumed.
			ActionLog log = base.Execute();
			// Started fires before ConsumeAttack, so listeners get the log before ammo or usage
			// state changes.
			OnStarted(new ActionLogEventArgs(log));

			ConsumeAttack();

			int distanceToTarget = Soldier.GetDistanceToTarget();
			int hitsCount = GetTargetHitsCount(distanceToTarget);
			// One hit is enough for every target to take damage, and every target receives the
			// same hit count.
			bool isTargetHit = hitsCount > 0;
			var targets = GetAllTargets();

			// The same DamageLog instance is stored in the log and then filled per victim, so
			// anyone reading the parameter sees all items added below.
			var damageLog = new DamageLog(Burst) {HitsCount = hitsCount};
			log.Parameters.SetParameter(LogKey.Damage, damageLog);

			if (isTargetHit)
			{
				// firstly apply damage
				foreach (Soldier victim in targets)
				{
					DamageLogItem damageItem = ApplyDamage(victim, hitsCount, distanceToTarget);
					damageLog.AddItem(damageItem);

					var eventArgs = new DamageEventArgs(victim, damageLog);
					OnDamageApplied(eventArgs);
				}
			}

			// secondly apply effect
			if (SecondEffect != null)
			{
				// The effect runs even on a complete miss; the context carries isTargetHit and the
				// full target list so the effect can decide what to do.
				var context = new SecondEffectContext(Soldier, log, isTargetHit);
				context.AddTargets(targets);
				SecondEffect.Apply(context);
			}

			return log;
		}

		protected override ActionLog CreateActionLog()
		{
			ActionLog actionLog = base.CreateActionLog();
			actionLog.Parameters.SetParameter(LogKey.TargetSrcPos, Soldier.Position);
			// Needs Soldier.Target to be set; IsAvailable rejects a missing target before Execute
			// gets here.
			actionLog.Parameters.SetParameter(LogKey.Target, Soldier.Target.Id);
			actionLog.Parameters.SetParameter(LogKey.TargetPosition, Soldier.Target.Position);
			return actionLog;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead == true)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			if (Soldier.Target == null)
			{
				return AvailabilityResult.Error("Can't execute attack action. Target was not specified.");
			}

			// A zero burst would roll no shots at all, so the action is refused instead of always
			// missing.
			if (Burst == 0)
			{
				return AvailabilityResult.Error("Can't execute attack action. Burst is 0.");
			}

			int distanceToTarget = Soldier.GetDistanceToTarget();
			if (IsTargetInAttackRange(distanceToTarget) == false)
			{
				return AvailabilityResult.Error("Can't attack enemy. He's not in the attack range.");
			}

			return AvailabilityResult.Ok;
		}

		protected virtual int GetAttackValue()
		{
			return Soldier.Attack;
		}

		protected virtual int GetAccuracyValue()
		{
			return Soldier.Accuracy;
		}

		protected virtual int GetTargetHitsCount(int distanceToTarget)
		{
			var successfulHits = 0;

			// Each shot rolls independently against the same chance: with Burst 3, any number of
			// hits from 0 to 3 is possible.
			for (int i = 0; i < Burst; i++)
			{
				int hitChance = SimulationCalculator.CalculateHitChance(distanceToTarget, GetAccuracyValue(), this.ShotHitChance, critMultiplier, distanceFactor, accuracyFactor);
				if (RandomService.CheckChanceInPercents(hitChance))
				{
					successfulHits++;
				}
			}

			return successfulHits;
		}

		protected virtual ICollection<Soldier> GetAllTargets()
		{
			Arena arena = Soldier.Arena;
			Position targetPosition = Soldier.Target.Position;
			// Collects the soldiers within the splash radius of the target's position. The target
			// is added, and the attacker is removed so it is not hit when it stands inside the
			// splash.
			IList<Soldier> allTargets = arena.GetAliveSoldiersInRadius(targetPosition ,this.ShotDamageArea);
			allTargets.Add(Soldier.Target);
			allTargets.Remove(Soldier);
			return allTargets;
		}

		protected virtual void OnDamageApplied(DamageEventArgs e)
		{
			var eventHandler = DamageApplied;
			if (eventHandler != null) eventHandler(this, e);
		}

		protected virtual void OnStarted(ActionLogEventArgs e)
		{
			var handler = Started;
			if (handler != null) handler(this, e);
		}

		private bool IsTargetInAttackRange(int distanceToTarget)
		{
			return this.MinAttackRange <= distanceToTarget && distanceToTarget <= this.MaxAttackRange;
		}

		private DamageLogItem ApplyDamage(Soldier victim, int hitsCount, int distanceToTarget)
		{
			if (hitsCount > 0)
			{
				// Holds one entry per hit; each hit tries a crit first and falls back to a normal
				// hit when the crit roll fails or crits are disabled.
				IList<DamageLogItem> damageLog = new List<DamageLogItem>(hitsCount);
				for (int i = 0; i < hitsCount; i++)
				{
					DamageLogItem damageLogItem = TryApplyCriticalDamage(victim, distanceToTarget);
					if (damageLogItem == null)
					{
						// Math.Round uses banker's rounding by default, so 10.5 becomes 10 and
						// 11.5 becomes 12.
						int appliedDamage = (int)Math.Round(CalculateDamage(victim, distanceToTarget));
						Soldier.CauseDamage(victim, appliedDamage, false);
						damageLogItem = new DamageLogItem(victim.Id, appliedDamage, victim.IsDead) { IsCritical = false };
					}

					damageLog.Add(damageLogItem);
				}

				return MergeDamageLogItems(damageLog);
			}
			
			// Execute calls this method only with a positive hit count, so this line is not
			// reached from there.
			throw new InvalidOperationException("The hits count must be greater than 0");
		}

		private static DamageLogItem MergeDamageLogItems(IEnumerable<DamageLogItem> source)
		{
			// A single hit is returned unchanged. Otherwise the hits on one victim are combined:
			// amounts 10, 15 and 12 sum to 37, each flag is true if any hit set it, and the effect
			// comes from the last hit.
			if (source.Count() == 1)
			{
				return source.First();
			}

			var targetId = source.First().SoldierId;
			var damage = source.Sum(item => item.Amount);
			var isMortal = source.Any(item => item.IsMortal == true);

			var damageLogItem = new DamageLogItem(targetId, damage, isMortal)
			{
				Effect = source.Last().Effect,
				IsCritical = source.Any(item => item.IsCritical),
				IsDisarm = source.Any(item => item.IsDisarm),
				IsFatal = source.Any(item => item.IsFatal)
			};

			return damageLogItem;
		}

		private DamageLogItem TryApplyCriticalDamage(Soldier victim, int distanceToTarget)
		{
			// A multiplier of 1 or less turns crits off; the method returns null and the caller
			// applies a normal hit.
			if (critMultiplier > 1)
			{
				int critChance = CalculateCritChanceLimited(distanceToTarget);
				if (RandomService.CheckChanceInPercents(critChance))
				{
					// Crit damage is a normal damage roll times the multiplier, rounded: 10.4 ×
					// 1.5 = 15.6 gives 16.
					int appliedDamage = (int)Math.Round(CalculateDamage(victim, distanceToTarget) * critMultiplier);
					Soldier.CauseDamage(victim, appliedDamage, true);
					var damageLogItem = new DamageLogItem(victim.Id, appliedDamage, victim.IsDead) {IsCritical = true};
					return damageLogItem;
				}
			}

			return null;
		}

		private double CalculateDamage(Soldier victim, int distanceToTarget)
		{
			// Combines the attacker's attack value, which subclasses may override, with the
			// victim's defense.
			double attackDefenceFactor = SimulationCalculator.CalculateDamageFactorOnAttackDefence(GetAttackValue(), victim.Defense, attackFactor, defenseFactor);
			double minimalDamage, maximalDamage;

			// Crit-capable attacks scale by a factor built from the uncapped crit chance; other
			// attacks scale by the accuracy factor instead.
			if (critMultiplier > 1)
			{
				// calculate damage on critical shot
				int critChance = CalculateCritChance(distanceToTarget);
				double critFactor = SimulationCalculator.CalculateDamageFactorOnCrit(critChance, critChanceLimit, critMultiplier);
				minimalDamage = attackDefenceFactor * critFactor;
			}
			else
			{
				// calculate damage on simple shot
				double accuracyFactor = SimulationCalculator.CalculateDamageFactorOnAccuracy(GetAccuracyValue(), this.accuracyFactor);
				minimalDamage = attackDefenceFactor * accuracyFactor;
			}

			// Both bounds share one factor, so the spread comes only from MinShotDamage and
			// MaxShotDamage. For example, factor 1.5 with MinDmg 4 and MaxDmg 8 gives Range(6,
			// 12), and the result is that value plus 1.
			maximalDamage = minimalDamage;

			return 1 + RandomService.Range(minimalDamage * this.MinShotDamage, maximalDamage * this.MaxShotDamage);
		}

		private int CalculateCritChance(int distanceToTarget)
		{
			int hitChance = SimulationCalculator.CalculateHitChance(distanceToTarget, GetAccuracyValue(), this.ShotHitChance, critMultiplier, distanceFactor, accuracyFactor);
			// Crit chance is derived from the same hit chance used for the hit rolls, so anything
			// that changes the hit chance also changes the crit chance.
			return SimulationCalculator.CalculateCritChance(hitChance, critChanceBase, critMultiplier);
		}

		private int CalculateCritChanceLimited(int distanceToTarget)
		{
			// The uncapped value feeds the damage factor in CalculateDamage; only the crit roll
			// uses this capped value, so a chance of 40 with a limit of 25 is rolled at 25.
			int critChance = CalculateCritChance(distanceToTarget);
			// do not allow to exceed a maximal critical chance
			return Math.Min(critChance, this.critChanceLimit);
		}
	}
}
