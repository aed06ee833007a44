/*
 * Classifies skill enum values as weapons or abilities by where they sit relative to two marker
 * members, so every range test depends on the declared order of SkillName. The list getters filter
 * the cached enum values through those tests and build a fresh list on each call. One static table
 * translates weapon skills to simulation weapon names, and it is also searched in reverse. Two
 * fixed sets mark skills as not implemented or as enemy-only, and both are checked by linear
 * search. All state is static and is not changed after type initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Simulation = Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class SkillUtils
    {
        /// <summary>
        /// Enum.GetValues orders the members by underlying value, so every getter below returns
        /// skills in that order.
        /// </summary>
        private static readonly IEnumerable<SkillName> SkillNameEnumValues =
            ((SkillName[])Enum.GetValues(typeof(SkillName))).Cast<SkillName>();

        /// <summary>
        /// Keys are unique but values are not: WeaponEnemy1, 3, 4 and 5 all share LaserRifle with
        /// WeaponLaserRifle, and WeaponEnemyKnife shares Knife with WeaponKnife. That matters for
        /// the reverse search in GetWeaponSkill. Skills missing from the table, such as abilities,
        /// have no weapon.
        /// </summary>
        private static readonly IDictionary<SkillName, Simulation.WeaponName> SkillsToWeaponsMapping =
            new Dictionary<SkillName, Simulation.WeaponName>
            {
                { SkillName.WeaponKnife, Simulation.WeaponName.Knife },
                { SkillName.WeaponSignalGun, Simulation.WeaponName.SignalGun },
                { SkillName.WeaponAssaultRifle1, Simulation.WeaponName.AssaultRifle1 },
                { SkillName.WeaponAssaultRifle2, Simulation.WeaponName.AssaultRifle2 },
                { SkillName.WeaponAssaultRifle3, Simulation.WeaponName.AssaultRifle3 },
                { SkillName.WeaponAssaultRifle4, Simulation.WeaponName.AssaultRifle4 },
                { SkillName.WeaponMinigun1, Simulation.WeaponName.Minigun1 },
                { SkillName.WeaponMinigun2, Simulation.WeaponName.Minigun2 },
                { SkillName.WeaponMinigun3, Simulation.WeaponName.Minigun3 },
                { SkillName.WeaponMinigun4, Simulation.WeaponName.Minigun4 },
                { SkillName.WeaponRocketLauncher1, Simulation.WeaponName.RocketLauncher1 },
                { SkillName.WeaponRocketLauncher2, Simulation.WeaponName.RocketLauncher2 },
                { SkillName.WeaponSniperRifle1, Simulation.WeaponName.SniperRifle1 },
                { SkillName.WeaponSniperRifle2, Simulation.WeaponName.SniperRifle2 },
                { SkillName.WeaponSniperRifle3, Simulation.WeaponName.SniperRifle3 },
                { SkillName.WeaponArmyGun, Simulation.WeaponName.ArmyGun },
                { SkillName.WeaponShotgun1, Simulation.WeaponName.Shotgun1 },
                { SkillName.WeaponShotgun2, Simulation.WeaponName.Shotgun2 },
                { SkillName.WeaponShotgun3, Simulation.WeaponName.Shotgun3 },
                { SkillName.WeaponShotgun4, Simulation.WeaponName.Shotgun4 },
                { SkillName.WeaponQuadrocopter, Simulation.WeaponName.Quadrocopter },
                { SkillName.WeaponShockingLauncher, Simulation.WeaponName.ShockingLauncher },
                { SkillName.WeaponNapalmLauncher, Simulation.WeaponName.NapalmLauncher },
                { SkillName.WeaponStone, Simulation.WeaponName.Stone },
                { SkillName.WeaponShocker, Simulation.WeaponName.Shocker },
                { SkillName.WeaponLaserRifle, Simulation.WeaponName.LaserRifle },
                { SkillName.WeaponMagnum1, Simulation.WeaponName.Magnum1 },
                { SkillName.WeaponMagnum2, Simulation.WeaponName.Magnum2 },
                { SkillName.WeaponAssaultRifleF2000, Simulation.WeaponName.AssaultRifleF2000 },

                { SkillName.WeaponKatana, Simulation.WeaponName.Katana },
                { SkillName.WeaponGuitar, Simulation.WeaponName.Guitar },
                { SkillName.WeaponTwinSniperRifle, Simulation.WeaponName.TwinSniperRifle },
                { SkillName.WeaponHookShotgun, Simulation.WeaponName.HookShotgun },
                { SkillName.WeaponGatlingLaser, Simulation.WeaponName.GatlingLaser },

                { SkillName.WeaponAssaultRifleM14, Simulation.WeaponName.AssaultRifleM14 },
                { SkillName.WeaponMP5, Simulation.WeaponName.MP5 },
                { SkillName.WeaponPingPongPaddle, Simulation.WeaponName.PingPongPaddle },
                { SkillName.WeaponSafariGun, Simulation.WeaponName.SafariGun },
                { SkillName.WeaponMK, Simulation.WeaponName.MK },
                { SkillName.WeaponNoisyCricket, Simulation.WeaponName.NoisyCricket },
                { SkillName.WeaponRPK, Simulation.WeaponName.RPK },
                { SkillName.WeaponSavage, Simulation.WeaponName.Savage },
                { SkillName.WeaponBrowningM2HB, Simulation.WeaponName.BrowningM2HB },
                { SkillName.WeaponMosin, Simulation.WeaponName.Mosin },
                { SkillName.WeaponMentalSpoon, Simulation.WeaponName.MentalSpoon },
                { SkillName.WeaponGrubermaschine, Simulation.WeaponName.Grubermaschine },
                { SkillName.WeaponKettie, Simulation.WeaponName.Kettie },
                { SkillName.WeaponGlock18c, Simulation.WeaponName.Glock18c },

                // Enemies...
                { SkillName.WeaponEnemy1, Simulation.WeaponName.LaserRifle},
                { SkillName.WeaponEnemy2, Simulation.WeaponName.Shotgun1 },
                { SkillName.WeaponEnemy3, Simulation.WeaponName.LaserRifle },
                { SkillName.WeaponEnemy4, Simulation.WeaponName.LaserRifle },
                { SkillName.WeaponEnemy5, Simulation.WeaponName.LaserRifle },

                { SkillName.WeaponEnemyAssaultRifle4, Simulation.WeaponName.AssaultRifle4 },
                { SkillName.WeaponEnemyShotgun4, Simulation.WeaponName.Shotgun4 },
                { SkillName.WeaponEnemyShotgun2, Simulation.WeaponName.Shotgun2 },
                { SkillName.WeaponEnemyShotgun1, Simulation.WeaponName.Shotgun1 },
                { SkillName.WeaponEnemyKnife, Simulation.WeaponName.Knife },
                { SkillName.WeaponEnemyAssaultRifle1, Simulation.WeaponName.AssaultRifle1 },

                { SkillName.WeaponBossAssaultRifleF2000, Simulation.WeaponName.BossAssaultRifleF2000 },
                { SkillName.WeaponBossGatlingLaser, Simulation.WeaponName.BossGatlingLaser },
                { SkillName.WeaponBossHookShotgun, Simulation.WeaponName.BossHookShotgun },
                { SkillName.WeaponBossKatana, Simulation.WeaponName.BossKatana },
                { SkillName.WeaponBossRocketLauncher2, Simulation.WeaponName.BossRocketLauncher2 },
                { SkillName.WeaponBossTwinSniperRifle, Simulation.WeaponName.BossTwinSniperRifle },

                { SkillName.WeaponWakizashi, Simulation.WeaponName.Wakizashi },
                { SkillName.WeaponSpringfield, Simulation.WeaponName.Springfield }
            };

        /// <summary>
        /// An array of unsupported skill names.
        /// </summary>
        private static readonly IEnumerable<SkillName> NotImplementedSkills = new[]
        {
             SkillName.WeaponEnemy2,
             SkillName.WeaponEnemy3,
             SkillName.WeaponEnemy4,
             SkillName.WeaponEnemy5,
             SkillName.BlindnessGrenade2,
             SkillName.BlindnessGrenade3,
             SkillName.Regeneration2,
             SkillName.GasAttack,
             SkillName.Resurrection,
             SkillName.Rich,
             SkillName.Heal,
             SkillName.MassHeal
        };

        /// <summary>
        /// An array of enemy skills.
        /// </summary>
        private static readonly IEnumerable<SkillName> EnemySkills = new[]
        {
             SkillName.WeaponEnemy1,
             SkillName.WeaponEnemy2,
             SkillName.WeaponEnemy3,
             SkillName.WeaponEnemy4,
             SkillName.WeaponEnemy5,

             SkillName.WeaponEnemyAssaultRifle1,
             SkillName.WeaponEnemyAssaultRifle4,
             SkillName.WeaponEnemyShotgun1,
             SkillName.WeaponEnemyShotgun2,
             SkillName.WeaponEnemyShotgun4,
             SkillName.WeaponEnemyKnife,

             SkillName.WeaponBossAssaultRifleF2000,
             SkillName.WeaponBossGatlingLaser,
             SkillName.WeaponBossHookShotgun,
             SkillName.WeaponBossKatana,
             SkillName.WeaponBossRocketLauncher2,
             SkillName.WeaponBossTwinSniperRifle,

             SkillName.BossVacuumGrenade
        };

        /// <summary>
        /// Both markers are excluded by the strict comparisons, so FirstWeaponSkill,
        /// FirstAbilitySkill and anything declared before FirstWeaponSkill count as neither weapon
        /// nor ability.
        /// </summary>
        public static bool IsWeapon(SkillName skill)
        {
            return skill > SkillName.FirstWeaponSkill && skill < SkillName.FirstAbilitySkill;
        }

        public static bool IsAbility(SkillName skill)
        {
            // Every value after the marker counts, so members added at the end of the enum become
            // abilities.
            return skill > SkillName.FirstAbilitySkill;
        }

        public static IList<SkillName> GetWeapons()
        {
            // Each call returns a new list, so a caller can change it without affecting other
            // callers.
            return SkillNameEnumValues.Where(IsWeapon).ToList();
        }

        public static IList<SkillName> GetAbilities()
        {
            return SkillNameEnumValues.Where(IsAbility).ToList();
        }

        public static IList<SkillName> GetWeaponsAndAbilities()
        {
            // Weapons sit below FirstAbilitySkill and abilities above it, so in value order this
            // yields all weapons followed by all abilities, without the markers.
            return SkillNameEnumValues.Where(item => IsWeapon(item) || IsAbility(item)).ToList();
        }

        public static Simulation.WeaponName GetSkillWeapon(SkillName skill)
        {
            var weaponName = Simulation.WeaponName.None;
            // TryGetValue overwrites the initial value in every case. Any skill not in the table,
            // including abilities and the markers, gives None.
            if (SkillsToWeaponsMapping.TryGetValue(skill, out weaponName))
            {
                return weaponName;
            }

            return Simulation.WeaponName.None;
        }

        public static SkillName GetWeaponSkill(Simulation.WeaponName weapon)
        {
            // Linear scan that returns the key of the first matching pair in the dictionary's
            // enumeration order. For LaserRifle, five skills match, so which one comes back
            // depends on that order.
            foreach (var item in SkillsToWeaponsMapping)
            {
                if (item.Value == weapon)
                {
                    return item.Key;
                }
            }

            // Reached for any weapon that no skill maps to, including None.
            throw new NotImplementedException(string.Format("The skill for weapon {0} is not implemented yet.", weapon));
        }

        public static IEnumerable<SkillName> GetAllImplementedSkills()
        {
            // Only the skills in the listed set are removed. No weapon or ability range test is
            // applied, so marker members and other unlisted values are kept.
            return SkillNameEnumValues.Where(skill => !NotImplementedSkills.Contains(skill)).ToList();
        }

        public static bool IsEnemySkill(SkillName skillName)
        {
            // The set covers the enemy and boss weapon skills plus BossVacuumGrenade, which has no
            // entry in the weapon table.
            return EnemySkills.Contains(skillName);
        }
    }
}
