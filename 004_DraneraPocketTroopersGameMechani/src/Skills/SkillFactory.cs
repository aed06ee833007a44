/*
 * Maps each SkillInfo to the Skill class that implements it, passing along the shared config
 * provider with the skill's name and level. Many names share one class; for example, every weapon
 * and infantry name becomes a WeaponSkill. The name handed to the constructor is therefore what
 * still tells those instances apart. Each GetSkill call builds a new instance, and the factory
 * keeps no state besides the provider.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class SkillFactory
	{
		/// <summary>
		/// Stored as given, without a null check, and passed unchanged to every skill the factory
		/// creates.
		/// </summary>
		private readonly ISimulationConfigProvider configProvider;

		public SkillFactory(ISimulationConfigProvider configProvider)
		{
			this.configProvider = configProvider;
		}

		public Skill GetSkill(SkillInfo skillInfo)
		{
			// skillInfo is read without a null check, so a null argument fails here with
			// NullReferenceException.
			switch (skillInfo.Name)
			{
				// weapon skills
				case SkillName.LightPistol:
				case SkillName.Shotgun:
				case SkillName.AssaultRifle:
				case SkillName.Sniper:
				case SkillName.SubmachineGun:
				case SkillName.Blaster:
				case SkillName.Minigun:
				case SkillName.Chainsaw:
				case SkillName.Rocket:
				case SkillName.Flamethrower:
				case SkillName.Railgun:
				case SkillName.LightningGun:
				case SkillName.Lightning:
				case SkillName.IonicStrike:
				case SkillName.HighCaliberRifle:
				case SkillName.Bfg:
				case SkillName.Infantry_Rifleman:
				case SkillName.Infantry_Engineer:
				case SkillName.Infantry_Sniper:
				case SkillName.Infantry_Scout:
				case SkillName.Infantry_Sapper:
				case SkillName.Infantry_HeavyWeapons:
				case SkillName.Infantry_RocketeerRanger:
				case SkillName.Weapon_Alan_Assaultrifle:
				case SkillName.Weapon_Alan_RocketLauncher:
				case SkillName.Weapon_Alan_Sniperrifle:
				case SkillName.Weapon_Alan_Lighting:
				case SkillName.Weapon_Alan_HyperionBlaster:
				case SkillName.BombsMastery:
				case SkillName.MachinegunsMastery:
				case SkillName.DefaultCritters:
					// Weapon, infantry, named-weapon, mastery and critter names all become a
					// WeaponSkill, whose Apply arms the soldier and adds an attack action.
					return new WeaponSkill(configProvider, skillInfo.Name, skillInfo.Level);


				// reload skills
				case SkillName.WeaponReload:
					return new WeaponReloadSkill(configProvider, skillInfo.Name, skillInfo.Level);

				// defensive skills
				case SkillName.Regeneration:
					return new RegenerationSkill(configProvider, skillInfo.Name, skillInfo.Level);

				// supportive skills
				case SkillName.Rich:
					return new RichSkill(configProvider, skillInfo.Name, skillInfo.Level);

				// bonus skills
				case SkillName.MasterySpeed:
				case SkillName.MasteryAccuracy:
				case SkillName.MasteryAttack:
				case SkillName.UpgradeHealth:
					return new ParameterBonusSkill(configProvider, skillInfo.Name, skillInfo.Level);

				// disarm enemy weapon
				case SkillName.DisarmWeapon:
					return new DisarmSkill(configProvider, skillInfo.Name, skillInfo.Level);

				case SkillName.HollywoodBullets:
					return new HollywoodBulletsSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.GasAttack:
					return new GasAttackSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Resistance:
					return new ResistanceSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.RocketCarrier:
					return new RocketCarrierSkill(configProvider, skillInfo.Name, skillInfo.Level);
				// Wtf and Reposition both produce a RepositionSkill; only the name passed in
				// differs.
				case SkillName.Wtf:
				case SkillName.Reposition:
					return new RepositionSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Camouflage:
					return new CamouflageSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Ricochet:
					return new RicochetSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.MasteryHealth:
				case SkillName.MasteryDefence:
					return new ParameterRedistributionSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Sprint:
					return new SprintSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Heal:
					return new HealSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.MassHeal:
					return new MassHealSkill(configProvider, skillInfo.Name, skillInfo.Level);
				case SkillName.Resurrection:
					return new ResurrectionSkill(configProvider, skillInfo.Name, skillInfo.Level);
				// Grenade, Frags, Machete and the secondary attacks are all handled by
				// GrenadeAttackSkill.
				case SkillName.Grenade:
				case SkillName.Frags:
				case SkillName.Machete:
				case SkillName.BetterMedkit:
				case SkillName.DamageImproving:
				case SkillName.AccuracyImproving:
					return new GrenadeAttackSkill(configProvider, skillInfo.Name, skillInfo.Level);

				// Any name not listed above, including a newly added SkillName value, throws
				// NotImplementedException with the name in its message rather than returning null.
				default:
					throw new NotImplementedException(string.Format("The skill {0} is not implemented.", skillInfo.Name));
			}
		}
	}
}
