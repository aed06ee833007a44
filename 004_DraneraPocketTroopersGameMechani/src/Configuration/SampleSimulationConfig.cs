/*
 * Builds one shared SimulationConfig in the static constructor and exposes it through Config,
 * along with two rosters of sample soldiers for the attacker and defender camps. The constructor
 * fills each section from its own private factory: actions, simulation factors, wounds, player
 * ratings, soldier levels and soldier classes. Most of GetActions repeats one pattern: it builds a
 * Level 1 entry in full, clones it four times and overwrites the clones' Level and a few fields,
 * which gives Levels 1 to 5 for each skill. The sample soldiers name skills and levels that line
 * up with those entries, so renaming a SkillName in one place needs the same change in the other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    /// <summary>
    /// Being static, the class has no instances. Its data is built once, on first use, and every
    /// caller then shares it. The object behind Config is the same instance for all readers, so a
    /// change made through it is seen by every later reader. The two soldier properties instead
    /// hand out newly built objects on each read.
    /// </summary>
    public static class SampleSimulationConfig
    {
        /// <summary>
        /// Runs once, before the first use of any member of this class. If any factory throws, for
        /// example a failing cast in GetActions, the runtime wraps the error in a
        /// TypeInitializationException. Every later access to the class then throws again, so a bad
        /// edit to the data shows up wherever the class is first touched, not where the mistake is.
        /// </summary>
        static SampleSimulationConfig()
        {
            // No factory reads any other section or Config itself, so the order of the assignments
            // below does not change the result.
            Config = new SimulationConfig();

            Config.Version = "0.1.61";
            Config.Actions = GetActions();
            Config.SimulationFactors = GetSimulationFactors();
            Config.WoundsConfig = GetWoundsConfig();
            Config.PlayerRatingsConfig = GetPlayerRatingsConfig();
            Config.SoldierLevelsConfig = GetSoldierLevelsConfig();
            Config.SoldierClassesConfig = GetSoldierClassesConfig();
        }

        /// <summary>
        /// The private setter means only the static constructor assigns it, so every reader gets
        /// the same SimulationConfig. That instance is not frozen: its sections are the objects
        /// built below, and their properties stay settable.
        /// </summary>
        public static SimulationConfig Config { get; private set; }

        /// <summary>
        /// Calls GetAttackerSoldierInfo on every read, so each access builds new SoldierInfo
        /// objects with their own skills. Two reads never share instances, and a caller may change
        /// Health or add skills on its copy without affecting the next read. Reading it inside a
        /// loop rebuilds the whole roster each time.
        /// </summary>
        public static IList<SoldierInfo> AttackerSoldierInfo
        {
            get
            {
                return GetAttackerSoldierInfo();
            }
        }

        /// <summary>
        /// Same rebuild on every read as AttackerSoldierInfo, over the defender roster. The
        /// returned array is new each time.
        /// </summary>
        public static IList<SoldierInfo> DefenderSoldierInfo
        {
            get
            {
                return GetDefenderSoldierInfo();
            }
        }

        /// <summary>
        /// Two attackers, with identities 0 and 1 in Camp.Attacker. The index in SoldierIdentity is
        /// counted per camp, so index 0 also exists on the defender side. DefaultTarget therefore
        /// pairs an index with a camp to point across the sides.
        /// </summary>
        private static SoldierInfo[] GetAttackerSoldierInfo()
        {
            // Array order is roster order, index 0 first. Attacker1 sets no DefaultTarget and
            // starts at level 3. Its DamageImproving 2 matches the Ricochet Level 2 entry in
            // GetActions (30 to 60 damage, AmmoCapacity 2, Defense −10 for 2). MachinegunsMastery
            // 4 matches Cooler Level 4 (60 to 120). Regeneration 3 matches RegenerationAmount 15.
            return new []
                {
                    new SoldierInfo(new SoldierIdentity(0, Camp.Attacker))
                        {
                            // Health is set equal to MaxHealth, 200. Attacker0's skills line up
                            // with GetActions. BetterMedkit 3 is the Appearence-weapon entry at
                            // Level 3 (18 to 35 damage, AmmoCapacity 3, Burning Damage 15).
                            // BombsMastery 4 is Thunder at Level 4 (56 to 112, AmmoCapacity 32,
                            // Burst 2). Regeneration 3 gives RegenerationAmount 15. DefaultTarget
                            // points at defender 0.
                            Accuracy = 10,
                            Attack = 10,
                            Defense = 10,
                            Health = 200,
                            MaxHealth = 200,
                            StartLevel = 1,
                            FullName = new FullName("Attacker0"),
                            Speed = 10,
                            SkillPointsBonus = 6,
                            Class = SoldierClass.Doctor,
							DefaultTarget = new SoldierIdentity(0, Camp.Defender),
                            Genome = new Genome { HatId = 0 }
                        }.AddSkillRange(new[]
                            {
                                new SkillInfo {Level = 3, Name = SkillName.BetterMedkit},
                                new SkillInfo {Level = 4, Name = SkillName.BombsMastery},
                                new SkillInfo {Level = 3, Name = SkillName.Regeneration}
                            }),
                    new SoldierInfo(new SoldierIdentity(1, Camp.Attacker))
                        {
                            Accuracy = 10,
                            Attack = 10,
                            Defense = 10,
                            Health = 200,
                            MaxHealth = 200,
                            StartLevel = 3,
                            Speed = 10,
                            SkillPointsBonus = 4,
                            Class = SoldierClass.Machinegunner,
                            FullName = new FullName("Attacker1"),
                            Genome = new Genome { HatId = 1 }
                        }.AddSkillRange(new[]
                            {
                                new SkillInfo {Level = 2, Name = SkillName.DamageImproving},
                                new SkillInfo {Level = 4, Name = SkillName.MachinegunsMastery},
                                new SkillInfo {Level = 3, Name = SkillName.Regeneration}
                            })
                };
        }

        /// <summary>
        /// Defender roster, identities 0 and 1 in Camp.Defender. It is built the same way as the
        /// attackers and rebuilt on each read of DefenderSoldierInfo.
        /// </summary>
        private static SoldierInfo[] GetDefenderSoldierInfo()
        {
            // Defender1 is the strongest sample: Health and MaxHealth 1000 against 200 for the
            // others, SkillPointsBonus 32, and skills at levels 4 and 5. DefaultCritters 5 matches
            // FireFrenzy Level 5 (58 to 115 damage, FatalShot Chance 50, DamageMultiplier 4).
            // UpgradeHealth 5 matches the HealthPoints bonus of 25 with Phase StartMission. Like
            // Attacker1, it sets no DefaultTarget.
            return new[]
                {
                    new SoldierInfo(new SoldierIdentity(0, Camp.Defender))
                        {
                            // Defender0 has only two skills. Its DefaultTarget is attacker 1, so
                            // the default targets do not mirror each other: Attacker0 aims at
                            // defender 0, while defender 0 aims at attacker 1. Regeneration 4
                            // matches RegenerationAmount 20.
                            Accuracy = 10,
                            Attack = 10,
                            Defense = 10,
                            Health = 200,
                            MaxHealth = 200,
                            StartLevel = 1,
                            FullName = new FullName("Defender0"),
                            Speed = 10,
                            SkillPointsBonus = 8,
                            Class = SoldierClass.Machinegunner,
							DefaultTarget = new SoldierIdentity(1, Camp.Attacker),
                            Genome = new Genome { HatId = 2 }
                        }.AddSkillRange(new[]
                            {
                                new SkillInfo {Level = 3, Name = SkillName.AccuracyImproving},
                                new SkillInfo {Level = 4, Name = SkillName.Regeneration}
                            }),
                    new SoldierInfo(new SoldierIdentity(1, Camp.Defender))
                        {
                            Accuracy = 10,
                            Attack = 10,
                            Defense = 10,
                            Health = 1000,
                            MaxHealth = 1000,
                            StartLevel = 3,
                            Speed = 10,
                            SkillPointsBonus = 32,
                            Class = SoldierClass.Statham,
                            FullName = new FullName("Defender1"),
                            Genome = new Genome { HatId = 0 }
                        }.AddSkillRange(new[]
                            {
                                new SkillInfo {Level = 5, Name = SkillName.DefaultCritters},
                                new SkillInfo {Level = 5, Name = SkillName.UpgradeHealth},
                                new SkillInfo {Level = 4, Name = SkillName.Regeneration}
                            })
                };
        }

        /// <summary>
        /// An extension method on SoldierInfo that adds the skills and returns the same instance.
        /// That lets skills be attached inside an array initializer, straight after an object
        /// initializer. The initializer's property assignments run first, then AddSkills, and only
        /// then is the soldier stored in the array. C# allows extension methods here because the
        /// class is static, non-generic and not nested. Being private, it can only be called from
        /// inside this class.
        /// </summary>
        private static SoldierInfo AddSkillRange(this SoldierInfo soldierInfo, IEnumerable<SkillInfo> skills)
        {
            // Each roster call passes a fixed array of two or three SkillInfo values, with a
            // different SkillName for each skill of a soldier.
            soldierInfo.AddSkills(skills);

            return soldierInfo;
        }

        /// <summary>
        /// Global tuning numbers, held in one object. AttackFactor, DefenseFactor and
        /// AccuracyFactor share the value 2. The crit values line up with the
        /// CritPassiveImprovingProbablity entries in GetActions: CritChanceBase 10 equals that
        /// skill's Level 1 Chance, and CritChanceLimit 50 equals its Level 5 Chance.
        /// </summary>
        private static SimulationFactorsConfig GetSimulationFactors()
        {
            // DistanceFactor and ExperienceAliveFactor are the only fractional values here, both
            // 0.05. The rest are whole numbers.
            return new SimulationFactorsConfig
                {
                    AttackFactor = 2,
                    DefenseFactor = 2,
                    AccuracyFactor = 2,
                    DistanceFactor = 0.05,
                    CritChanceBase = 10,
                    CritChanceLimit = 50,
                    ExperienceAliveFactor = 0.05
                };
        }

        /// <summary>
        /// CA1809 is the code-analysis rule that flags methods with many locals. GetActions
        /// declares a local for every level of every skill, so the warning is suppressed for this
        /// method only. The method builds the whole action list: skill-free base actions at Level 1
        /// come first, then one five-level series per skill, appended in source order. Each series
        /// follows the same steps (build, clone four times, overwrite, AddRange), so a new skill
        /// can be added by copying one block.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        private static List<ActionConfig> GetActions()
        {
            // The first six entries use the ActionConfig constructor that takes name and phase,
            // followed by an initializer for the rest. Later entries are subclasses that set Name
            // and Phase as properties instead. All six run in TurnFirst with SkillName null and
            // Level 1, so they belong to no skill and have no higher levels.
            var config = new List<ActionConfig>
                         {
                             new ActionConfig(ActionName.Pass, ActionPhase.TurnFirst)
                                 {
                                     // Pass and Bag weigh 200 and the other four 100. Across the
                                     // whole list Weight ranges from 0 to 500. Entries with
                                     // IsActive false set Weight 0, except AirStrike, which sets
                                     // no Weight at all.
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 200,
                                     IsActive = true
                                 },
                             new ActionConfig(ActionName.Overwatch, ActionPhase.TurnFirst)
                                 {
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 100,
                                     IsActive = true
                                 },
                             new ActionConfig(ActionName.Bag, ActionPhase.TurnFirst)
                                 {
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 200,
                                     IsActive = true
                                 },
                             new ActionConfig(ActionName.WeaponChange, ActionPhase.TurnFirst)
                                 {
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 100,
                                     IsActive = true
                                 },
                             new ActionConfig(ActionName.WeaponReveal, ActionPhase.TurnFirst)
                                 {
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 100,
                                     IsActive = true
                                 },
                             new ActionConfig(ActionName.WeaponHide, ActionPhase.TurnFirst)
                                 {
                                     SkillName = null,
                                     Level = 1,
                                     Weight = 100,
                                     IsActive = true
                                 }
                         };

            // Basic movement is a single entry: SkillName null, CellsToMove 2, TurnFirst. The
            // Sprint series near the end reuses MoveActionConfig with its own ActionName.Sprint
            // and moves 3 to 7 cells.
            config.Add(new MoveActionConfig
                {
                    SkillName = null,
                    Name = ActionName.Move,
                    Level = 1,
                    Weight = 100,
                    Phase = ActionPhase.TurnFirst,
                    IsActive = true,
                    CellsToMove = 2
                });

            // Reload is the first skill series. ReloadsAvailable equals Level at every level (1 to
            // 5). Weight 400, TurnFirst and IsActive carry over unchanged through the clones.
            var weaponReload = new WeaponReloadActionConfig
                                   {
                                       SkillName = SkillName.WeaponReload,
                                       Name = ActionName.WeaponReload,
                                       Level = 1,
                                       Weight = 400,
                                       Phase = ActionPhase.TurnFirst,
                                       IsActive = true,
                                       ReloadsAvailable = 1
                                   };
            // Each higher level is a Clone of the Level 1 entry, cast back to its concrete type.
            // The cast succeeds only while Clone returns that type, and otherwise throws
            // InvalidCastException during type initialization. Only the fields overwritten after
            // each clone differ from Level 1.
            var weaponReload2 = (WeaponReloadActionConfig)weaponReload.Clone();
            weaponReload2.Level = 2;
            weaponReload2.ReloadsAvailable = 2;
            var weaponReload3 = (WeaponReloadActionConfig)weaponReload.Clone();
            weaponReload3.Level = 3;
            weaponReload3.ReloadsAvailable = 3;
            var weaponReload4 = (WeaponReloadActionConfig)weaponReload.Clone();
            weaponReload4.Level = 4;
            weaponReload4.ReloadsAvailable = 4;
            var weaponReload5 = (WeaponReloadActionConfig)weaponReload.Clone();
            weaponReload5.Level = 5;
            weaponReload5.ReloadsAvailable = 5;

            // The five levels are appended in Level order, 1 to 5, as in every series in this
            // method, so the levels of one skill sit next to each other in the list.
            config.AddRange(new[] { weaponReload, weaponReload2, weaponReload3, weaponReload4, weaponReload5 });

            // An explicit ActionConfig[] is used because two different subclasses are built inline
            // here. Both have SkillName null and only Level 1. The second, AirStrike, is the only
            // entry with an AirStrikeAttackConfig. It is inactive, runs in StartBattle and sets no
            // Weight. It hits for a flat 80 (MinDmg equals MaxDmg), with AdditionalDamageArea 2
            // and range 1 to 10. It also sets HitChance 1600 and AttackValue 50, and no other
            // entry sets AttackValue.
            config.AddRange(new ActionConfig[]
                {
                    new AttackActionConfig
                        {
                            // The bare-hands attack runs in TurnAny at a range of exactly 1
                            // (MinRange and MaxRange both 1). It deals 17 to 35 at HitChance 90
                            // with AmmoConsumption 0. It uses WeaponName.VanguradGunSlingers, as
                            // the AirStrike and Chain entries do, not a weapon name of its own.
                            SkillName = null,
                            Name = ActionName.BareHandsAttack,
                            Level = 1,
                            Weight = 200,
                            Phase = ActionPhase.TurnAny,
                            IsActive = true,
                            AttackConfig = new AttackConfig
                                {
                                    Weapon = WeaponName.VanguradGunSlingers,
                                    WeaponWeight = 0,
                                    AmmoConsumption = 0,
                                    AmmoCapacity = 1,
                                    MinDmg = 17,
                                    MaxDmg = 35,
                                    AdditionalDamageArea = 0,
                                    Burst = 1,
                                    MinRange = 1,
                                    MaxRange = 1,
                                    CritMultiplier = 1,
                                    HitChance = 90,
                                    SecondEffect = SecondEffectType.None
                                }
                        },
                    new AttackActionConfig
                        {
                            SkillName = null,
                            Name = ActionName.AirStrike,
                            Level = 1,
                            Phase = ActionPhase.StartBattle,
                            IsActive = false,
                            AttackConfig = new AirStrikeAttackConfig
                                {
                                    Weapon = WeaponName.VanguradGunSlingers,
                                    WeaponWeight = 0,
                                    AmmoConsumption = 0,
                                    AmmoCapacity = 1,
                                    MinDmg = 80,
                                    MaxDmg = 80,
                                    AdditionalDamageArea = 2,
                                    Burst = 1,
                                    MinRange = 1,
                                    MaxRange = 10,
                                    CritMultiplier = 1,
                                    HitChance = 1600,
                                    AttackValue = 50,
                                    SecondEffect = SecondEffectType.None
                                }
                        }
                });


            // Chain deals 0 to 0 damage. Its effect comes entirely from the Stiffness second
            // effect, which has Chance 100 and Duration 2 and uses InteractionCondition.Then.
            var attackChainWithGrenages = new AttackActionConfig
                                                  {
                                                      SkillName = SkillName.ChainsImproving,
                                                      Name = ActionName.Chain,
                                                      Level = 1,
                                                      Weight = 400,
                                                      Phase = ActionPhase.TurnSecond,
                                                      IsActive = true,
                                                      AttackConfig = new AttackConfig
                                                                         {
                                                                             Weapon = WeaponName.VanguradGunSlingers,
                                                                             WeaponWeight = 0,
                                                                             AmmoConsumption = 0,
                                                                             AmmoCapacity = 1,
                                                                             MinDmg = 0,
                                                                             MaxDmg = 0,
                                                                             AdditionalDamageArea = 1,
                                                                             Burst = 1,
                                                                             MinRange = 1,
                                                                             MaxRange = 1,
                                                                             CritMultiplier = 1,
                                                                             HitChance = 60,
                                                                             SecondEffect = SecondEffectType.Stiffness,
                                                                             SecondEffectConfig =
                                                                                 new HasDurationEffectConfig
                                                                                     {
                                                                                         Chance = 100,
                                                                                         InteractionCondition = InteractionCondition.Then,
                                                                                         Duration = 2
                                                                                     }
                                                                         }
                                                  };
            // Levels 2 to 5 of Chain change only Level and HitChance: 60 at Level 1, then 70, 80,
            // 90 and 100 at Level 5. Chain sits in TurnSecond with Weight 400.
            var attackChainWithGrenages2 = (AttackActionConfig)attackChainWithGrenages.Clone();
            attackChainWithGrenages2.Level = 2;
            // HitChance is written through the clone's AttackConfig. Each level keeps its own
            // value only if that AttackConfig is a separate object from the Level 1 entry's. Every
            // series below that edits AttackConfig or SecondEffectConfig after cloning depends on
            // the same thing.
            attackChainWithGrenages2.AttackConfig.HitChance = 70;
            var attackChainWithGrenages3 = (AttackActionConfig)attackChainWithGrenages.Clone();
            attackChainWithGrenages3.Level = 3;
            attackChainWithGrenages3.AttackConfig.HitChance = 80;
            var attackChainWithGrenages4 = (AttackActionConfig)attackChainWithGrenages.Clone();
            attackChainWithGrenages4.Level = 4;
            attackChainWithGrenages4.AttackConfig.HitChance = 90;
            var attackChainWithGrenages5 = (AttackActionConfig)attackChainWithGrenages.Clone();
            attackChainWithGrenages5.Level = 5;
            attackChainWithGrenages5.AttackConfig.HitChance = 100;

            config.AddRange(new[]
                {
                    attackChainWithGrenages,
                    attackChainWithGrenages2,
                    attackChainWithGrenages3,
                    attackChainWithGrenages4,
                    attackChainWithGrenages5
                });

            // FireFrenzy is the DefaultCritters weapon. It has a melee range of 1, uses no ammo
            // (AmmoConsumption 0) and deals 38 to 75 damage at Level 1. Its FatalShot second
            // effect keeps DamageMultiplier 4 at every level. Phase TurnAny, Weight 300.
            var attackFireFrenzy = new AttackActionConfig
                {
                    SkillName = SkillName.DefaultCritters,
                    Name = ActionName.WeaponAttack,
                    Level = 1,
                    Weight = 300,
                    Phase = ActionPhase.TurnAny,
                    IsActive = true,
                    AttackConfig = new AttackConfig
                        {
                            Weapon = WeaponName.FireFrenzy,
                            WeaponWeight = 0,
                            AmmoConsumption = 0,
                            AmmoCapacity = 1,
                            MinDmg = 38,
                            MaxDmg = 75,
                            AdditionalDamageArea = 0,
                            Burst = 1,
                            MinRange = 1,
                            MaxRange = 1,
                            CritMultiplier = 1,
                            HitChance = 90,
                            SecondEffect = SecondEffectType.FatalShot,
                            SecondEffectConfig =
                                new FatalShotEffectConfig
                                    {
                                        Chance = 20,
                                        InteractionCondition = InteractionCondition.Then,
                                        DamageMultiplier = 4
                                    }
                        }
                };
            // Each level adds 5 to MinDmg and 10 to MaxDmg, from 38/75 to 58/115. In every
            // five-level weapon series MinDmg is half of MaxDmg, rounded up when MaxDmg is odd: 75
            // / 2 = 37.5 gives 38, and 85 / 2 gives 43.
            var attackFireFrenzy2 = (AttackActionConfig)attackFireFrenzy.Clone();
            attackFireFrenzy2.Level = 2;
            attackFireFrenzy2.AttackConfig.MinDmg = 43;
            attackFireFrenzy2.AttackConfig.MaxDmg = 85;
            // Chance is set through SecondEffectConfig with no cast. This compiles only because
            // Chance is reachable from that property's declared type, so it works whatever effect
            // config the Level 1 entry holds.
            attackFireFrenzy2.AttackConfig.SecondEffectConfig.Chance = 25;
            var attackFireFrenzy3 = (AttackActionConfig)attackFireFrenzy.Clone();
            attackFireFrenzy3.Level = 3;
            attackFireFrenzy3.AttackConfig.MinDmg = 48;
            attackFireFrenzy3.AttackConfig.MaxDmg = 95;
            attackFireFrenzy3.AttackConfig.SecondEffectConfig.Chance = 30;
            var attackFireFrenzy4 = (AttackActionConfig)attackFireFrenzy.Clone();
            attackFireFrenzy4.Level = 4;
            attackFireFrenzy4.AttackConfig.MinDmg = 53;
            attackFireFrenzy4.AttackConfig.MaxDmg = 105;
            attackFireFrenzy4.AttackConfig.SecondEffectConfig.Chance = 35;
            var attackFireFrenzy5 = (AttackActionConfig)attackFireFrenzy.Clone();
            attackFireFrenzy5.Level = 5;
            attackFireFrenzy5.AttackConfig.MinDmg = 58;
            attackFireFrenzy5.AttackConfig.MaxDmg = 115;
            // FatalShot Chance climbs 20, 25, 30, 35 and then jumps to 50 at Level 5, so the last
            // level does not follow the +5 step of the others.
            attackFireFrenzy5.AttackConfig.SecondEffectConfig.Chance = 50;

            config.AddRange(new[]
                {
                    attackFireFrenzy,
                    attackFireFrenzy2,
                    attackFireFrenzy3,
                    attackFireFrenzy4,
                    attackFireFrenzy5
                });

            // WorkerBeesWings is the weapon under skill StatRedistribution_2. It has a range of 2
            // to 10, fires one round from a capacity of 1, and uses HitChance 200 with a Stiffness
            // effect of Duration 2, in TurnSecond.
            var attackWorkerBeesBoots = new AttackActionConfig
                                             {
                                                 SkillName = SkillName.StatRedistribution_2,
                                                 Name = ActionName.WeaponAttack,
                                                 Level = 1,
                                                 Weight = 300,
                                                 Phase = ActionPhase.TurnSecond,
                                                 IsActive = true,
                                                 AttackConfig = new AttackConfig
                                                     {
                                                         Weapon = WeaponName.WorkerBeesWings,
                                                         WeaponWeight = 0,
                                                         AmmoConsumption = 1,
                                                         AmmoCapacity = 1,
                                                         MinDmg = 25,
                                                         MaxDmg = 50,
                                                         AdditionalDamageArea = 0,
                                                         Burst = 1,
                                                         MinRange = 2,
                                                         MaxRange = 10,
                                                         CritMultiplier = 1,
                                                         HitChance = 200,
                                                         SecondEffect = SecondEffectType.Stiffness,
                                                         SecondEffectConfig =
                                                             new HasDurationEffectConfig
                                                                 {
                                                                     Chance = 20,
                                                                     InteractionCondition = InteractionCondition.Then,
                                                                     Duration = 2
                                                                 }
                                                     }
                                             };
            // Damage rises by 5 per level (25 to 45 min, 50 to 90 max), and Stiffness Chance
            // rises by 20 per level (20, 40, 60, 80, 100).
            var attackWorkerBeesBoots2 = (AttackActionConfig)attackWorkerBeesBoots.Clone();
            // The clones change only Level, damage and Stiffness Chance. AmmoCapacity 1, HitChance
            // 200 and Duration 2 carry over from Level 1.
            attackWorkerBeesBoots2.Level = 2;
            attackWorkerBeesBoots2.AttackConfig.MinDmg = 30;
            attackWorkerBeesBoots2.AttackConfig.MaxDmg = 60;
            attackWorkerBeesBoots2.AttackConfig.SecondEffectConfig.Chance = 40;
            var attackWorkerBeesBoots3 = (AttackActionConfig)attackWorkerBeesBoots.Clone();
            attackWorkerBeesBoots3.Level = 3;
            attackWorkerBeesBoots3.AttackConfig.MinDmg = 35;
            attackWorkerBeesBoots3.AttackConfig.MaxDmg = 70;
            attackWorkerBeesBoots3.AttackConfig.SecondEffectConfig.Chance = 60;
            var attackWorkerBeesBoots4 = (AttackActionConfig)attackWorkerBeesBoots.Clone();
            attackWorkerBeesBoots4.Level = 4;
            attackWorkerBeesBoots4.AttackConfig.MinDmg = 40;
            attackWorkerBeesBoots4.AttackConfig.MaxDmg = 80;
            attackWorkerBeesBoots4.AttackConfig.SecondEffectConfig.Chance = 80;
            var attackWorkerBeesBoots5 = (AttackActionConfig)attackWorkerBeesBoots.Clone();
            attackWorkerBeesBoots5.Level = 5;
            attackWorkerBeesBoots5.AttackConfig.MinDmg = 45;
            attackWorkerBeesBoots5.AttackConfig.MaxDmg = 90;
            attackWorkerBeesBoots5.AttackConfig.SecondEffectConfig.Chance = 100;

            config.AddRange(new[]
                {
                    attackWorkerBeesBoots,
                    attackWorkerBeesBoots2,
                    attackWorkerBeesBoots3,
                    attackWorkerBeesBoots4,
                    attackWorkerBeesBoots5
                });

            // Rifle, under RiflesImproving: range 1 to 6, CritMultiplier 2, AmmoConsumption 3
            // against AmmoCapacity 15, so at Level 1 the capacity is five times the consumption.
            var attackRifle = new AttackActionConfig
                                  {
                                      SkillName = SkillName.RiflesImproving,
                                      Name = ActionName.WeaponAttack,
                                      Level = 1,
                                      Weight = 300,
                                      Phase = ActionPhase.TurnSecond,
                                      IsActive = true,
                                      AttackConfig = new AttackConfig
                                      {
                                          Weapon = WeaponName.Rifle,
                                          WeaponWeight = 1,
                                          AmmoConsumption = 3,
                                          AmmoCapacity = 15,
                                          MinDmg = 42,
                                          MaxDmg = 84,
                                          AdditionalDamageArea = 0,
                                          Burst = 1,
                                          MinRange = 1,
                                          MaxRange = 6,
                                          CritMultiplier = 2,
                                          HitChance = 110,
                                          SecondEffect = SecondEffectType.None
                                      }
                                  };
            // The rifle levels raise AmmoCapacity by 3 each (15, 18, 21, 24, 27), which keeps it a
            // multiple of AmmoConsumption 3: 5, 6, 7, 8 and 9 times. MaxDmg rises by about 9 per
            // level, and MinDmg is half of it rounded up (93 / 2 = 46.5 gives 47).
            var attackRifle2 = (AttackActionConfig)attackRifle.Clone();
            attackRifle2.Level = 2;
            attackRifle2.AttackConfig.AmmoCapacity = 18;
            attackRifle2.AttackConfig.MinDmg = 47;
            attackRifle2.AttackConfig.MaxDmg = 93;
            var attackRifle3 = (AttackActionConfig)attackRifle.Clone();
            attackRifle3.Level = 3;
            attackRifle3.AttackConfig.AmmoCapacity = 21;
            attackRifle3.AttackConfig.MinDmg = 51;
            attackRifle3.AttackConfig.MaxDmg = 102;
            var attackRifle4 = (AttackActionConfig)attackRifle.Clone();
            attackRifle4.Level = 4;
            attackRifle4.AttackConfig.AmmoCapacity = 24;
            attackRifle4.AttackConfig.MinDmg = 56;
            attackRifle4.AttackConfig.MaxDmg = 111;
            var attackRifle5 = (AttackActionConfig)attackRifle.Clone();
            attackRifle5.Level = 5;
            attackRifle5.AttackConfig.AmmoCapacity = 27;
            attackRifle5.AttackConfig.MinDmg = 60;
            attackRifle5.AttackConfig.MaxDmg = 120;

            config.AddRange(new[]
                                 {
                                     attackRifle,
                                     attackRifle2,
                                     attackRifle3,
                                     attackRifle4,
                                     attackRifle5
                                 });

            // Thunder, the BombsMastery weapon, fires Burst 2 and uses AmmoConsumption 4 from a
            // capacity of 20. Range 1 to 6, CritMultiplier 2, TurnSecond.
            var attackThunder = new AttackActionConfig
                                    {
                                        SkillName = SkillName.BombsMastery,
                                        Name = ActionName.WeaponAttack,
                                        Level = 1,
                                        Weight = 300,
                                        Phase = ActionPhase.TurnSecond,
                                        IsActive = true,
                                        AttackConfig = new AttackConfig
                                            {
                                                Weapon = WeaponName.Thunder,
                                                WeaponWeight = 1,
                                                AmmoConsumption = 4,
                                                AmmoCapacity = 20,
                                                MinDmg = 44,
                                                MaxDmg = 88,
                                                AdditionalDamageArea = 0,
                                                Burst = 2,
                                                MinRange = 1,
                                                MaxRange = 6,
                                                CritMultiplier = 2,
                                                HitChance = 110,
                                                SecondEffect = SecondEffectType.None
                                            }
                                    };
            // AmmoCapacity grows by 4 per level (20 to 36), staying at 5 to 9 times the
            // AmmoConsumption of 4. Damage grows by 4 at the minimum and 8 at the maximum, from
            // 44/88 to 60/120.
            var attackThunder2 = (AttackActionConfig)attackThunder.Clone();
            attackThunder2.Level = 2;
            attackThunder2.AttackConfig.AmmoCapacity = 24;
            attackThunder2.AttackConfig.MinDmg = 48;
            attackThunder2.AttackConfig.MaxDmg = 96;
            var attackThunder3 = (AttackActionConfig)attackThunder.Clone();
            attackThunder3.Level = 3;
            attackThunder3.AttackConfig.AmmoCapacity = 28;
            attackThunder3.AttackConfig.MinDmg = 52;
            attackThunder3.AttackConfig.MaxDmg = 104;
            var attackThunder4 = (AttackActionConfig)attackThunder.Clone();
            attackThunder4.Level = 4;
            attackThunder4.AttackConfig.AmmoCapacity = 32;
            attackThunder4.AttackConfig.MinDmg = 56;
            attackThunder4.AttackConfig.MaxDmg = 112;
            var attackThunder5 = (AttackActionConfig)attackThunder.Clone();
            attackThunder5.Level = 5;
            attackThunder5.AttackConfig.AmmoCapacity = 36;
            attackThunder5.AttackConfig.MinDmg = 60;
            attackThunder5.AttackConfig.MaxDmg = 120;
            // Burst goes from 2 to 3 at Level 5 only. Levels 2 to 4 keep the Level 1 Burst of 2
            // because no other clone overwrites it.
            attackThunder5.AttackConfig.Burst = 3;

            config.AddRange(new[]
                {
                    attackThunder,
                    attackThunder2,
                    attackThunder3,
                    attackThunder4,
                    attackThunder5
                });

            // ScatGun, under FlameTongues, uses AmmoConsumption 5 from AmmoCapacity 25 with range
            // 1 to 6. Its CritMultiplier is 1, while Rifle and Thunder, with the same range, use
            // 2.
            var attackScatGun = new AttackActionConfig
                                    {
                                        SkillName = SkillName.FlameTongues,
                                        Name = ActionName.WeaponAttack,
                                        Level = 1,
                                        Weight = 300,
                                        Phase = ActionPhase.TurnSecond,
                                        IsActive = true,
                                        AttackConfig = new AttackConfig
                                        {
                                            Weapon = WeaponName.ScatGun,
                                            WeaponWeight = 1,
                                            AmmoConsumption = 5,
                                            AmmoCapacity = 25,
                                            MinDmg = 43,
                                            MaxDmg = 85,
                                            AdditionalDamageArea = 0,
                                            Burst = 1,
                                            MinRange = 1,
                                            MaxRange = 6,
                                            CritMultiplier = 1,
                                            HitChance = 110,
                                            SecondEffect = SecondEffectType.None
                                        }
                                    };
            // AmmoCapacity grows by 5 (25 to 45), from 5 to 9 times the consumption of 5, the same
            // multiples as the Rifle and Thunder series. Damage grows by 5 and 10, from 43/85 to
            // 63/125.
            var attackScatGun2 = (AttackActionConfig)attackScatGun.Clone();
            attackScatGun2.Level = 2;
            attackScatGun2.AttackConfig.AmmoCapacity = 30;
            attackScatGun2.AttackConfig.MinDmg = 48;
            attackScatGun2.AttackConfig.MaxDmg = 95;
            var attackScatGun3 = (AttackActionConfig)attackScatGun.Clone();
            attackScatGun3.Level = 3;
            attackScatGun3.AttackConfig.AmmoCapacity = 35;
            attackScatGun3.AttackConfig.MinDmg = 53;
            attackScatGun3.AttackConfig.MaxDmg = 105;
            var attackScatGun4 = (AttackActionConfig)attackScatGun.Clone();
            attackScatGun4.Level = 4;
            attackScatGun4.AttackConfig.AmmoCapacity = 40;
            attackScatGun4.AttackConfig.MinDmg = 58;
            attackScatGun4.AttackConfig.MaxDmg = 115;
            var attackScatGun5 = (AttackActionConfig)attackScatGun.Clone();
            attackScatGun5.Level = 5;
            attackScatGun5.AttackConfig.AmmoCapacity = 45;
            attackScatGun5.AttackConfig.MinDmg = 63;
            attackScatGun5.AttackConfig.MaxDmg = 125;

            config.AddRange(new[]
                                {
                                    attackScatGun,
                                    attackScatGun2,
                                    attackScatGun3,
                                    attackScatGun4,
                                    attackScatGun5
                                });

            // Pericles, under Flameseekers, is the first TurnBoth entry in the list. It has a
            // range of 3 to 10, AdditionalDamageArea 1, CritMultiplier 3, one round of ammo and
            // Weight 350.
            var attackPericles = new AttackActionConfig
                                     {
                                         SkillName = SkillName.Flameseekers,
                                         Name = ActionName.WeaponAttack,
                                         Level = 1,
                                         Weight = 350,
                                         Phase = ActionPhase.TurnBoth,
                                         IsActive = true,
                                         AttackConfig = new AttackConfig
                                             {
                                                 Weapon = WeaponName.Pericles,
                                                 WeaponWeight = 1,
                                                 AmmoConsumption = 1,
                                                 AmmoCapacity = 1,
                                                 MinDmg = 50,
                                                 MaxDmg = 100,
                                                 AdditionalDamageArea = 1,
                                                 Burst = 1,
                                                 MinRange = 3,
                                                 MaxRange = 10,
                                                 CritMultiplier = 3,
                                                 HitChance = 110,
                                                 SecondEffect = SecondEffectType.None
                                             }
                                     };
            // Only Level and damage change: +5 at the minimum and +10 at the maximum, from 50/100
            // to 70/140. Range, ammo and CritMultiplier stay at their Level 1 values.
            var attackPericles2 = (AttackActionConfig)attackPericles.Clone();
            attackPericles2.Level = 2;
            attackPericles2.AttackConfig.MinDmg = 55;
            attackPericles2.AttackConfig.MaxDmg = 110;
            var attackPericles3 = (AttackActionConfig)attackPericles.Clone();
            attackPericles3.Level = 3;
            attackPericles3.AttackConfig.MinDmg = 60;
            attackPericles3.AttackConfig.MaxDmg = 120;
            var attackPericles4 = (AttackActionConfig)attackPericles.Clone();
            attackPericles4.Level = 4;
            attackPericles4.AttackConfig.MinDmg = 65;
            attackPericles4.AttackConfig.MaxDmg = 130;
            var attackPericles5 = (AttackActionConfig)attackPericles.Clone();
            attackPericles5.Level = 5;
            attackPericles5.AttackConfig.MinDmg = 70;
            attackPericles5.AttackConfig.MaxDmg = 140;

            config.AddRange(new[]
                {
                    attackPericles,
                    attackPericles2,
                    attackPericles3,
                    attackPericles4,
                    attackPericles5
                });

            // Pride's Stiffness Chance stays 50 at every level, since no clone overwrites
            // SecondEffectConfig.
            var attackPride = new AttackActionConfig
                                  {
                                      SkillName = SkillName.StatRedistribution,
                                      Name = ActionName.WeaponAttack,
                                      Level = 1,
                                      Weight = 350,
                                      Phase = ActionPhase.TurnBoth,
                                      IsActive = true,
                                      AttackConfig = new AttackConfig
                                      {
                                          Weapon = WeaponName.Pride,
                                          WeaponWeight = 1,
                                          AmmoConsumption = 1,
                                          AmmoCapacity = 1,
                                          MinDmg = 40,
                                          MaxDmg = 80,
                                          AdditionalDamageArea = 1,
                                          Burst = 1,
                                          MinRange = 3,
                                          MaxRange = 10,
                                          CritMultiplier = 1,
                                          HitChance = 110,
                                          SecondEffect = SecondEffectType.Stiffness,
                                          SecondEffectConfig = new HasDurationEffectConfig
                                          {
                                              Chance = 50,
                                              InteractionCondition = InteractionCondition.Then,
                                              Duration = 2
                                          }
                                      }
                                  };
            // Pride's clones change Level and damage only, +5 at the minimum and +10 at the
            // maximum per level, from 40/80 to 60/120.
            var attackPride2 = (AttackActionConfig)attackPride.Clone();
            attackPride2.Level = 2;
            attackPride2.AttackConfig.MinDmg = 45;
            attackPride2.AttackConfig.MaxDmg = 90;
            var attackPride3 = (AttackActionConfig)attackPride.Clone();
            attackPride3.Level = 3;
            attackPride3.AttackConfig.MinDmg = 50;
            attackPride3.AttackConfig.MaxDmg = 100;
            var attackPride4 = (AttackActionConfig)attackPride.Clone();
            attackPride4.Level = 4;
            attackPride4.AttackConfig.MinDmg = 55;
            attackPride4.AttackConfig.MaxDmg = 110;
            var attackPride5 = (AttackActionConfig)attackPride.Clone();
            attackPride5.Level = 5;
            attackPride5.AttackConfig.MinDmg = 60;
            attackPride5.AttackConfig.MaxDmg = 120;

            config.AddRange(new[]
                                 {
                                     attackPride,
                                     attackPride2,
                                     attackPride3,
                                     attackPride4,
                                     attackPride5
                                 });

            // Machiavelli, under MachiavelliImproving, matches Pride's range, splash, ammo and
            // HitChance 110. Instead of Stiffness it applies Burning: Chance 75, Duration 3 and
            // Damage 5 at Level 1.
            var attackMachiavelli = new AttackActionConfig
                                             {
                                                 SkillName = SkillName.MachiavelliImproving,
                                                 Name = ActionName.WeaponAttack,
                                                 Level = 1,
                                                 Weight = 350,
                                                 Phase = ActionPhase.TurnBoth,
                                                 IsActive = true,
                                                 AttackConfig = new AttackConfig
                                                     {
                                                         Weapon = WeaponName.Machiavelli,
                                                         WeaponWeight = 1,
                                                         AmmoConsumption = 1,
                                                         AmmoCapacity = 1,
                                                         MinDmg = 30,
                                                         MaxDmg = 60,
                                                         AdditionalDamageArea = 1,
                                                         Burst = 1,
                                                         MinRange = 3,
                                                         MaxRange = 10,
                                                         CritMultiplier = 1,
                                                         HitChance = 110,
                                                         SecondEffect = SecondEffectType.Burning,
                                                         SecondEffectConfig =
                                                             new BurningEffectConfig
                                                                 {
                                                                     Chance = 75,
                                                                     InteractionCondition = InteractionCondition.Then,
                                                                     Duration = 3,
                                                                     Damage = 5
                                                                 }
                                                     }
                                             };
            // The Burning Damage lines cast SecondEffectConfig to BurningEffectConfig. That cast
            // holds only while the Level 1 entry builds a BurningEffectConfig. Giving it another
            // effect config type would throw InvalidCastException here, inside the static
            // constructor. Burning Damage then rises by 5 per level, from 5 to 25, while Chance 75
            // and Duration 3 stay fixed.
            var attackMachiavelli2 = (AttackActionConfig)attackMachiavelli.Clone();
            attackMachiavelli2.Level = 2;
            attackMachiavelli2.AttackConfig.MinDmg = 35;
            attackMachiavelli2.AttackConfig.MaxDmg = 70;
            ((BurningEffectConfig)attackMachiavelli2.AttackConfig.SecondEffectConfig).Damage = 10;
            var attackMachiavelli3 = (AttackActionConfig)attackMachiavelli.Clone();
            attackMachiavelli3.Level = 3;
            attackMachiavelli3.AttackConfig.MinDmg = 40;
            attackMachiavelli3.AttackConfig.MaxDmg = 80;
            ((BurningEffectConfig)attackMachiavelli3.AttackConfig.SecondEffectConfig).Damage = 15;
            var attackMachiavelli4 = (AttackActionConfig)attackMachiavelli.Clone();
            attackMachiavelli4.Level = 4;
            attackMachiavelli4.AttackConfig.MinDmg = 45;
            attackMachiavelli4.AttackConfig.MaxDmg = 90;
            ((BurningEffectConfig)attackMachiavelli4.AttackConfig.SecondEffectConfig).Damage = 20;
            var attackMachiavelli5 = (AttackActionConfig)attackMachiavelli.Clone();
            attackMachiavelli5.Level = 5;
            attackMachiavelli5.AttackConfig.MinDmg = 50;
            attackMachiavelli5.AttackConfig.MaxDmg = 100;
            ((BurningEffectConfig)attackMachiavelli5.AttackConfig.SecondEffectConfig).Damage = 25;

            config.AddRange(new[]
                {
                    attackMachiavelli,
                    attackMachiavelli2,
                    attackMachiavelli3,
                    attackMachiavelli4,
                    attackMachiavelli5
                });

            // Cooler, under MachinegunsMastery, is one of three weapon series in TurnFirst, with
            // AK and Apaches. It has a range of 3 to 10, a capacity of 2 at one round per shot,
            // HitChance 150 and CritMultiplier 3.
            var attackCooler = new AttackActionConfig
                                                     {
                                                         SkillName = SkillName.MachinegunsMastery,
                                                         Name = ActionName.WeaponAttack,
                                                         Level = 1,
                                                         Weight = 350,
                                                         Phase = ActionPhase.TurnFirst,
                                                         IsActive = true,
                                                         AttackConfig = new AttackConfig
                                                                            {
																				Weapon = WeaponName.Cooler,
                                                                                WeaponWeight = 1,
                                                                                AmmoConsumption = 1,
                                                                                AmmoCapacity = 2,
                                                                                MinDmg = 45,
                                                                                MaxDmg = 90,
                                                                                AdditionalDamageArea = 0,
                                                                                Burst = 1,
                                                                                MinRange = 3,
                                                                                MaxRange = 10,
                                                                                CritMultiplier = 3,
                                                                                HitChance = 150,
                                                                                SecondEffect = SecondEffectType.None
                                                                            }
                                                     };
            // Damage rises by 5 at the minimum and 10 at the maximum per level, from 45/90 to
            // 65/130. The capacity stays at 2 on every level.
            var attackCooler2 = (AttackActionConfig)attackCooler.Clone();
            attackCooler2.Level = 2;
            attackCooler2.AttackConfig.MinDmg = 50;
            attackCooler2.AttackConfig.MaxDmg = 100;
            var attackCooler3 = (AttackActionConfig)attackCooler.Clone();
            attackCooler3.Level = 3;
            attackCooler3.AttackConfig.MinDmg = 55;
            attackCooler3.AttackConfig.MaxDmg = 110;
            var attackCooler4 = (AttackActionConfig)attackCooler.Clone();
            attackCooler4.Level = 4;
            attackCooler4.AttackConfig.MinDmg = 60;
            attackCooler4.AttackConfig.MaxDmg = 120;
            var attackCooler5 = (AttackActionConfig)attackCooler.Clone();
            attackCooler5.Level = 5;
            attackCooler5.AttackConfig.MinDmg = 65;
            attackCooler5.AttackConfig.MaxDmg = 130;

            config.AddRange(new[]
                {
                    attackCooler,
                    attackCooler2,
                    attackCooler3,
                    attackCooler4,
                    attackCooler5
                });

            // Quickdraw, under AbilityImproving, is a short-range weapon (2 to 4 cells) with
            // AdditionalDamageArea 1, HitChance 80 and a capacity of 2, in TurnSecond.
            var attackQuickdraw = new AttackActionConfig
                                           {
                                               SkillName = SkillName.AbilityImproving,
                                               Name = ActionName.WeaponAttack,
                                               Level = 1,
                                               Weight = 300,
                                               Phase = ActionPhase.TurnSecond,
                                               IsActive = true,
                                               AttackConfig = new AttackConfig
                                                                  {
																	  Weapon = WeaponName.Quickdraw,
                                                                      WeaponWeight = 1,
                                                                      AmmoConsumption = 1,
                                                                      AmmoCapacity = 2,
                                                                      MinDmg = 30,
                                                                      MaxDmg = 60,
                                                                      AdditionalDamageArea = 1,
                                                                      Burst = 1,
                                                                      MinRange = 2,
                                                                      MaxRange = 4,
                                                                      CritMultiplier = 1,
                                                                      HitChance = 80,
                                                                      SecondEffect = SecondEffectType.None
                                                                  }
                                           };
            // The damage steps are uneven. MinDmg goes 30, 35, 40, then 50 and 60, so Levels 4 and
            // 5 gain 10 each instead of 5. MaxDmg follows at twice those values.
            var attackQuickdraw2 = (AttackActionConfig)attackQuickdraw.Clone();
            attackQuickdraw2.Level = 2;
            attackQuickdraw2.AttackConfig.MinDmg = 35;
            attackQuickdraw2.AttackConfig.MaxDmg = 70;
            var attackQuickdraw3 = (AttackActionConfig)attackQuickdraw.Clone();
            attackQuickdraw3.Level = 3;
            attackQuickdraw3.AttackConfig.MinDmg = 40;
            attackQuickdraw3.AttackConfig.MaxDmg = 80;
            var attackQuickdraw4 = (AttackActionConfig)attackQuickdraw.Clone();
            attackQuickdraw4.Level = 4;
            attackQuickdraw4.AttackConfig.MinDmg = 50;
            attackQuickdraw4.AttackConfig.MaxDmg = 100;
            var attackQuickdraw5 = (AttackActionConfig)attackQuickdraw.Clone();
            attackQuickdraw5.Level = 5;
            attackQuickdraw5.AttackConfig.MinDmg = 60;
            attackQuickdraw5.AttackConfig.MaxDmg = 120;

            config.AddRange(new[]
                {
                    attackQuickdraw,
                    attackQuickdraw2,
                    attackQuickdraw3,
                    attackQuickdraw4,
                    attackQuickdraw5
                });

            // Barrel, under ShotgunImproving, has a range of 2 to 4 and AdditionalDamageArea 1,
            // and uses AmmoConsumption 2 from a capacity of 8. The capacity stays 8 at every level
            // because no clone changes it.
            var attackBarrael = new AttackActionConfig
                                                {
                                                    SkillName = SkillName.ShotgunImproving,
                                                    Name = ActionName.WeaponAttack,
                                                    Level = 1,
                                                    Weight = 300,
                                                    Phase = ActionPhase.TurnSecond,
                                                    IsActive = true,
                                                    AttackConfig = new AttackConfig
                                                                       {
                                                                           Weapon = WeaponName.Barrel,
                                                                           WeaponWeight = 1,
                                                                           AmmoConsumption = 2,
                                                                           AmmoCapacity = 8,
                                                                           MinDmg = 18,
                                                                           MaxDmg = 35,
                                                                           AdditionalDamageArea = 1,
                                                                           Burst = 1,
                                                                           MinRange = 2,
                                                                           MaxRange = 4,
                                                                           CritMultiplier = 1,
                                                                           HitChance = 80,
                                                                           SecondEffect = SecondEffectType.None
                                                                       }
                                                };
            // Each level adds 5 at the minimum and 10 at the maximum, from 18/35 to 38/75. MinDmg
            // is half of MaxDmg rounded up: 35 / 2 = 17.5 gives 18.
            var attackBarrael2 = (AttackActionConfig)attackBarrael.Clone();
            attackBarrael2.Level = 2;
            attackBarrael2.AttackConfig.MinDmg = 23;
            attackBarrael2.AttackConfig.MaxDmg = 45;
            var attackBarrael3 = (AttackActionConfig)attackBarrael.Clone();
            attackBarrael3.Level = 3;
            attackBarrael3.AttackConfig.MinDmg = 28;
            attackBarrael3.AttackConfig.MaxDmg = 55;
            var attackBarrael4 = (AttackActionConfig)attackBarrael.Clone();
            attackBarrael4.Level = 4;
            // Level 4 ends with MinDmg 33 and MaxDmg 65. Here they are assigned in the opposite
            // order to the other levels.
            attackBarrael4.AttackConfig.MaxDmg = 65;
            attackBarrael4.AttackConfig.MinDmg = 33;
            var attackBarrael5 = (AttackActionConfig)attackBarrael.Clone();
            attackBarrael5.Level = 5;
            attackBarrael5.AttackConfig.MinDmg = 38;
            attackBarrael5.AttackConfig.MaxDmg = 75;

            config.AddRange(new[]
                {
                    attackBarrael,
                    attackBarrael2,
                    attackBarrael3,
                    attackBarrael4,
                    attackBarrael5
                });

            // Makarov, under PistolsImproving, shares Barrel's 2-to-4 range, AdditionalDamageArea
            // 1 and HitChance 80. It has a capacity of 10 at AmmoConsumption 2.
            var attackMakarov = new AttackActionConfig
                                    {
                                        SkillName = SkillName.PistolsImproving,
                                        Name = ActionName.WeaponAttack,
                                        Level = 1,
                                        Weight = 300,
                                        Phase = ActionPhase.TurnSecond,
                                        IsActive = true,
                                        AttackConfig = new AttackConfig
                                            {
                                                Weapon = WeaponName.Makarov,
                                                WeaponWeight = 1,
                                                AmmoConsumption = 2,
                                                AmmoCapacity = 10,
                                                MinDmg = 15,
                                                MaxDmg = 30,
                                                AdditionalDamageArea = 1,
                                                Burst = 1,
                                                MinRange = 2,
                                                MaxRange = 4,
                                                CritMultiplier = 1,
                                                HitChance = 80,
                                                SecondEffect = SecondEffectType.None
                                            }
                                    };
            // Damage rises by 5 and 10 per level, from 15/30 to 35/70. The ammo values stay at
            // Level 1's.
            var attackMakarov2 = (AttackActionConfig)attackMakarov.Clone();
            attackMakarov2.Level = 2;
            attackMakarov2.AttackConfig.MinDmg = 20;
            attackMakarov2.AttackConfig.MaxDmg = 40;
            var attackMakarov3 = (AttackActionConfig)attackMakarov.Clone();
            attackMakarov3.Level = 3;
            attackMakarov3.AttackConfig.MinDmg = 25;
            attackMakarov3.AttackConfig.MaxDmg = 50;
            var attackMakarov4 = (AttackActionConfig)attackMakarov.Clone();
            attackMakarov4.Level = 4;
            attackMakarov4.AttackConfig.MinDmg = 30;
            attackMakarov4.AttackConfig.MaxDmg = 60;
            var attackMakarov5 = (AttackActionConfig)attackMakarov.Clone();
            attackMakarov5.Level = 5;
            attackMakarov5.AttackConfig.MinDmg = 35;
            attackMakarov5.AttackConfig.MaxDmg = 70;

            config.AddRange(new[]
                {
                    attackMakarov,
                    attackMakarov2,
                    attackMakarov3,
                    attackMakarov4,
                    attackMakarov5
                });

            // Hornet is under SkillName.MachineGunsImproving, a different SkillName from the
            // MachinegunsMastery used by Cooler. It has WeaponWeight 0, a range of 1 to 8, a
            // capacity of 8 and HitChance 140, in TurnAny.
            var attackHornet = new AttackActionConfig
                                   {
                                       SkillName = SkillName.MachineGunsImproving,
                                       Name = ActionName.WeaponAttack,
                                       Level = 1,
                                       Weight = 300,
                                       Phase = ActionPhase.TurnAny,
                                       IsActive = true,
                                       AttackConfig = new AttackConfig
                                           {
                                               Weapon = WeaponName.Hornet,
                                               WeaponWeight = 0,
                                               AmmoConsumption = 1,
                                               AmmoCapacity = 8,
                                               MinDmg = 10,
                                               MaxDmg = 20,
                                               AdditionalDamageArea = 0,
                                               Burst = 1,
                                               MinRange = 1,
                                               MaxRange = 8,
                                               CritMultiplier = 1,
                                               HitChance = 140,
                                               SecondEffect = SecondEffectType.None
                                           }
                                   };
            // Damage rises by 5 and 10 per level, from 10/20 to 30/60, so Level 5 deals three
            // times the Level 1 numbers.
            var attackHornet2 = (AttackActionConfig)attackHornet.Clone();
            attackHornet2.Level = 2;
            attackHornet2.AttackConfig.MinDmg = 15;
            attackHornet2.AttackConfig.MaxDmg = 30;
            var attackHornet3 = (AttackActionConfig)attackHornet.Clone();
            attackHornet3.Level = 3;
            attackHornet3.AttackConfig.MinDmg = 20;
            attackHornet3.AttackConfig.MaxDmg = 40;
            var attackHornet4 = (AttackActionConfig)attackHornet.Clone();
            attackHornet4.Level = 4;
            attackHornet4.AttackConfig.MinDmg = 25;
            attackHornet4.AttackConfig.MaxDmg = 50;
            var attackHornet5 = (AttackActionConfig)attackHornet.Clone();
            attackHornet5.Level = 5;
            attackHornet5.AttackConfig.MinDmg = 30;
            attackHornet5.AttackConfig.MaxDmg = 60;

            config.AddRange(new[]
                {
                    attackHornet,
                    attackHornet2,
                    attackHornet3,
                    attackHornet4,
                    attackHornet5
                });

            // Sthepic, under StatRedistribution_3, matches Hornet's range, HitChance and phase,
            // with a capacity of 6.
            var attackSthepic = new AttackActionConfig
                                   {
                                       SkillName = SkillName.StatRedistribution_3,
                                       Name = ActionName.WeaponAttack,
                                       Level = 1,
                                       Weight = 300,
                                       Phase = ActionPhase.TurnAny,
                                       IsActive = true,
                                       AttackConfig = new AttackConfig
                                                          {
                                                              Weapon = WeaponName.Sthepic,
                                                              WeaponWeight = 0,
                                                              AmmoConsumption = 1,
                                                              AmmoCapacity = 6,
                                                              MinDmg = 20,
                                                              MaxDmg = 40,
                                                              AdditionalDamageArea = 0,
                                                              Burst = 1,
                                                              MinRange = 1,
                                                              MaxRange = 8,
                                                              CritMultiplier = 1,
                                                              HitChance = 140,
                                                              SecondEffect = SecondEffectType.None
                                                          }
                                   };
            // MinDmg steps 20, 23, 25, 28, 30 while MaxDmg climbs by 5 per level, from 40 to 60.
            // Each MinDmg is MaxDmg / 2 rounded up, so 45 gives 23 and 55 gives 28.
            var attackSthepic2 = (AttackActionConfig)attackSthepic.Clone();
            attackSthepic2.Level = 2;
            attackSthepic2.AttackConfig.MinDmg = 23;
            attackSthepic2.AttackConfig.MaxDmg = 45;
            var attackSthepic3 = (AttackActionConfig)attackSthepic.Clone();
            attackSthepic3.Level = 3;
            attackSthepic3.AttackConfig.MinDmg = 25;
            attackSthepic3.AttackConfig.MaxDmg = 50;
            var attackSthepic4 = (AttackActionConfig)attackSthepic.Clone();
            attackSthepic4.Level = 4;
            attackSthepic4.AttackConfig.MinDmg = 28;
            attackSthepic4.AttackConfig.MaxDmg = 55;
            var attackSthepic5 = (AttackActionConfig)attackSthepic.Clone();
            attackSthepic5.Level = 5;
            attackSthepic5.AttackConfig.MinDmg = 30;
            attackSthepic5.AttackConfig.MaxDmg = 60;

            config.AddRange(new[]
                                 {
                                     attackSthepic,
                                     attackSthepic2,
                                     attackSthepic3,
                                     attackSthepic4,
                                     attackSthepic5
                                 });

            // Wings, under KnifesImproving: range 1 to 8, capacity 2, HitChance 140, WeaponWeight
            // 0, TurnAny.
            var attackWings = new AttackActionConfig
                                  {
                                      SkillName = SkillName.KnifesImproving,
                                      Name = ActionName.WeaponAttack,
                                      Level = 1,
                                      Weight = 300,
                                      Phase = ActionPhase.TurnAny,
                                      IsActive = true,
                                      AttackConfig = new AttackConfig
                                                         {
                                                             Weapon = WeaponName.Wings,
                                                             WeaponWeight = 0,
                                                             AmmoConsumption = 1,
                                                             AmmoCapacity = 2,
                                                             MinDmg = 15,
                                                             MaxDmg = 30,
                                                             AdditionalDamageArea = 0,
                                                             Burst = 1,
                                                             MinRange = 1,
                                                             MaxRange = 8,
                                                             CritMultiplier = 1,
                                                             HitChance = 140,
                                                             SecondEffect = SecondEffectType.None
                                                         }
                                  };
            // Wings damage grows in proportion to Level: MinDmg is 15 × Level and MaxDmg is 30 ×
            // Level. Level 5 therefore deals 75 to 150, five times Level 1.
            var attackWings2 = (AttackActionConfig)attackWings.Clone();
            attackWings2.Level = 2;
            attackWings2.AttackConfig.MinDmg = 30;
            attackWings2.AttackConfig.MaxDmg = 60;
            var attackWings3 = (AttackActionConfig)attackWings.Clone();
            attackWings3.Level = 3;
            attackWings3.AttackConfig.MinDmg = 45;
            attackWings3.AttackConfig.MaxDmg = 90;
            var attackWings4 = (AttackActionConfig)attackWings.Clone();
            attackWings4.Level = 4;
            attackWings4.AttackConfig.MinDmg = 60;
            attackWings4.AttackConfig.MaxDmg = 120;
            var attackWings5 = (AttackActionConfig)attackWings.Clone();
            attackWings5.Level = 5;
            attackWings5.AttackConfig.MinDmg = 75;
            attackWings5.AttackConfig.MaxDmg = 150;

            config.AddRange(new[]
                                 {
                                     attackWings,
                                     attackWings2,
                                     attackWings3,
                                     attackWings4,
                                     attackWings5
                                 });

            // Appearence, under BetterMedkit, is a SecondaryAttack rather than a WeaponAttack. It
            // has a range of 2 to 10, AdditionalDamageArea 1 and HitChance 100, and its Burning
            // effect always applies (Chance 100) with Duration 3 and Damage 5.
            var attackAppearence = new AttackActionConfig
                                       {
                                           SkillName = SkillName.BetterMedkit,
                                           Name = ActionName.SecondaryAttack,
                                           Level = 1,
                                           Weight = 300,
                                           Phase = ActionPhase.TurnSecond,
                                           IsActive = true,
                                           AttackConfig = new AttackConfig
                                               {
                                                   Weapon = WeaponName.Appearence,
                                                   WeaponWeight = 0,
                                                   AmmoConsumption = 1,
                                                   AmmoCapacity = 1,
                                                   MinDmg = 13,
                                                   MaxDmg = 25,
                                                   AdditionalDamageArea = 1,
                                                   Burst = 1,
                                                   MinRange = 2,
                                                   MaxRange = 10,
                                                   CritMultiplier = 1,
                                                   HitChance = 100,
                                                   SecondEffect = SecondEffectType.Burning,
                                                   SecondEffectConfig = new BurningEffectConfig
                                                   {
                                                       Chance = 100,
                                                       InteractionCondition = InteractionCondition.Then,
                                                       Duration = 3,
                                                       Damage = 5
                                                   }
                                               }
                                       };
            // The clone locals have different names for each level, but every clone keeps Weapon
            // set to WeaponName.Appearence and SkillName set to BetterMedkit from the Level 1
            // entry. Only Level, AmmoCapacity, damage and Burning Damage change, and AmmoCapacity
            // equals Level (1 to 5).
            var attackHundredDecibels = (AttackActionConfig)attackAppearence.Clone();
            attackHundredDecibels.Level = 2;
            attackHundredDecibels.AttackConfig.AmmoCapacity = 2;
            attackHundredDecibels.AttackConfig.MinDmg = 15;
            attackHundredDecibels.AttackConfig.MaxDmg = 30;
            ((BurningEffectConfig)attackHundredDecibels.AttackConfig.SecondEffectConfig).Damage = 10;
            // The Burning Damage lines use the same cast as the Machiavelli series, so they need
            // the Level 1 entry to keep a BurningEffectConfig. Damage runs 5, 10, 15, 20, 25, with
            // the Level 3 entry at 15.
            var attackPeanut = (AttackActionConfig)attackAppearence.Clone();
            attackPeanut.Level = 3;
            attackPeanut.AttackConfig.AmmoCapacity = 3;
            attackPeanut.AttackConfig.MinDmg = 18;
            attackPeanut.AttackConfig.MaxDmg = 35;
            ((BurningEffectConfig)attackPeanut.AttackConfig.SecondEffectConfig).Damage = 15;
            var attackJelly = (AttackActionConfig)attackAppearence.Clone();
            attackJelly.Level = 4;
            attackJelly.AttackConfig.AmmoCapacity = 4;
            attackJelly.AttackConfig.MinDmg = 20;
            attackJelly.AttackConfig.MaxDmg = 40;
            ((BurningEffectConfig)attackJelly.AttackConfig.SecondEffectConfig).Damage = 20;
            var attackBoo = (AttackActionConfig)attackAppearence.Clone();
            attackBoo.Level = 5;
            attackBoo.AttackConfig.AmmoCapacity = 5;
            attackBoo.AttackConfig.MinDmg = 23;
            attackBoo.AttackConfig.MaxDmg = 45;
            ((BurningEffectConfig)attackBoo.AttackConfig.SecondEffectConfig).Damage = 25;

            config.AddRange(new[]
                                 {
                                     attackAppearence,
                                     attackHundredDecibels,
                                     attackPeanut,
                                     attackJelly,
                                     attackBoo
                                 });

            // Ricochet, under DamageImproving, is another SecondaryAttack. Its ChangeParameter
            // effect always applies (Chance 100) an AddValue of −10 to Defense for Duration 2.
            var attackRicochet = new AttackActionConfig
                                     {
                                         SkillName = SkillName.DamageImproving,
                                         Name = ActionName.SecondaryAttack,
                                         Level = 1,
                                         Weight = 300,
                                         Phase = ActionPhase.TurnSecond,
                                         IsActive = true,
                                         AttackConfig = new AttackConfig
                                             {
                                                 Weapon = WeaponName.Ricochet,
                                                 WeaponWeight = 0,
                                                 AmmoConsumption = 1,
                                                 AmmoCapacity = 1,
                                                 MinDmg = 25,
                                                 MaxDmg = 50,
                                                 AdditionalDamageArea = 1,
                                                 Burst = 1,
                                                 MinRange = 2,
                                                 MaxRange = 10,
                                                 CritMultiplier = 1,
                                                 HitChance = 100,
                                                 SecondEffect = SecondEffectType.ChangeParameter,
                                                 SecondEffectConfig = new ChangeParameterEffectConfig
                                                 {
                                                     Chance = 100,
                                                     InteractionCondition = InteractionCondition.Then,
                                                     Parameter = BaseParameter.Defense,
                                                     AddValue = -10,
                                                     Duration = 2
                                                 }
                                             }
                                     };
            // The levels change AmmoCapacity, which equals Level, and damage, from 25/50 to 45/90.
            // The Defense −10 for 2 is the same at every level, since no clone touches
            // SecondEffectConfig.
            var attackRicochet2 = (AttackActionConfig)attackRicochet.Clone();
            attackRicochet2.Level = 2;
            attackRicochet2.AttackConfig.AmmoCapacity = 2;
            attackRicochet2.AttackConfig.MinDmg = 30;
            attackRicochet2.AttackConfig.MaxDmg = 60;
            var attackRicochet3 = (AttackActionConfig)attackRicochet.Clone();
            attackRicochet3.Level = 3;
            attackRicochet3.AttackConfig.AmmoCapacity = 3;
            attackRicochet3.AttackConfig.MinDmg = 35;
            attackRicochet3.AttackConfig.MaxDmg = 70;
            var attackRicochet4 = (AttackActionConfig)attackRicochet.Clone();
            attackRicochet4.Level = 4;
            attackRicochet4.AttackConfig.AmmoCapacity = 4;
            attackRicochet4.AttackConfig.MinDmg = 40;
            attackRicochet4.AttackConfig.MaxDmg = 80;
            var attackRicochet5 = (AttackActionConfig)attackRicochet.Clone();
            attackRicochet5.Level = 5;
            attackRicochet5.AttackConfig.AmmoCapacity = 5;
            attackRicochet5.AttackConfig.MinDmg = 45;
            attackRicochet5.AttackConfig.MaxDmg = 90;

            config.AddRange(new[]
                {
                    attackRicochet,
                    attackRicochet2,
                    attackRicochet3,
                    attackRicochet4,
                    attackRicochet5
                });

            // Holiday is the AccuracyImproving skill, which defender 0 has at level 3.
            // Stiffness always triggers (Chance 100) for a Duration of 2.
            var attackHoliday = new AttackActionConfig
                                    {
                                        SkillName = SkillName.AccuracyImproving,
                                        Name = ActionName.SecondaryAttack,
                                        Level = 1,
                                        Weight = 300,
                                        Phase = ActionPhase.TurnSecond,
                                        IsActive = true,
                                        AttackConfig = new AttackConfig
                                        {
                                            Weapon = WeaponName.Holiday,
                                            WeaponWeight = 0,
                                            AmmoConsumption = 1,
                                            AmmoCapacity = 1,
                                            MinDmg = 8,
                                            MaxDmg = 15,
                                            AdditionalDamageArea = 1,
                                            Burst = 1,
                                            MinRange = 2,
                                            MaxRange = 10,
                                            CritMultiplier = 1,
                                            HitChance = 100,
                                            SecondEffect = SecondEffectType.Stiffness,
                                            SecondEffectConfig = new HasDurationEffectConfig
                                            {
                                                Chance = 100,
                                                InteractionCondition = InteractionCondition.Then,
                                                Duration = 2
                                            }
                                        }
                                    };
            // The Holiday clones set AmmoCapacity to Level and raise damage from 8/15 to 38/75.
            // MaxDmg grows by 15 per level, and MinDmg is half of it rounded up (15 gives 8, 45
            // gives 23).
            var attackHoliday2 = (AttackActionConfig)attackHoliday.Clone();
            attackHoliday2.Level = 2;
            attackHoliday2.AttackConfig.AmmoCapacity = 2;
            attackHoliday2.AttackConfig.MinDmg = 15;
            attackHoliday2.AttackConfig.MaxDmg = 30;
            var attackHoliday3 = (AttackActionConfig)attackHoliday.Clone();
            attackHoliday3.Level = 3;
            attackHoliday3.AttackConfig.AmmoCapacity = 3;
            attackHoliday3.AttackConfig.MinDmg = 23;
            attackHoliday3.AttackConfig.MaxDmg = 45;
            var attackHoliday4 = (AttackActionConfig)attackHoliday.Clone();
            attackHoliday4.Level = 4;
            attackHoliday4.AttackConfig.AmmoCapacity = 4;
            attackHoliday4.AttackConfig.MinDmg = 30;
            attackHoliday4.AttackConfig.MaxDmg = 60;
            var attackHoliday5 = (AttackActionConfig)attackHoliday.Clone();
            attackHoliday5.Level = 5;
            attackHoliday5.AttackConfig.AmmoCapacity = 5;
            attackHoliday5.AttackConfig.MinDmg = 38;
            attackHoliday5.AttackConfig.MaxDmg = 75;

            config.AddRange(new[]
                                {
                                    attackHoliday,
                                    attackHoliday2,
                                    attackHoliday3,
                                    attackHoliday4,
                                    attackHoliday5
                                });

            // Regeneration is a passive entry: Weight 0, IsActive false, Phase StartRound, and
            // Duration 15 at every level. RegenerationAmount is 5 × Level. Every sample soldier
            // has this skill, at Level 3 or 4, which gives 15 or 20.
            var attackRegeneration = new RegenerationActionConfig
                {
                    SkillName = SkillName.Regeneration,
                    Name = ActionName.Regeneration,
                    Level = 1,
                    Weight = 0,
                    Phase = ActionPhase.StartRound,
                    IsActive = false,
                    RegenerationAmount = 5,
                    Duration = 15
                };
            // Only RegenerationAmount changes on each clone. Duration 15 and the StartRound phase
            // are shared by all five levels.
            var attackRegeneration2 = (RegenerationActionConfig)attackRegeneration.Clone();
            attackRegeneration2.Level = 2;
            attackRegeneration2.RegenerationAmount = 10;

            var attackRegeneration3 = (RegenerationActionConfig)attackRegeneration.Clone();
            attackRegeneration3.Level = 3;
            attackRegeneration3.RegenerationAmount = 15;

            var attackRegeneration4 = (RegenerationActionConfig)attackRegeneration.Clone();
            attackRegeneration4.Level = 4;
            attackRegeneration4.RegenerationAmount = 20;

            var attackRegeneration5 = (RegenerationActionConfig)attackRegeneration.Clone();
            attackRegeneration5.Level = 5;
            attackRegeneration5.RegenerationAmount = 25;

            config.AddRange(new[]
                {
                    attackRegeneration,
                    attackRegeneration2,
                    attackRegeneration3,
                    attackRegeneration4,
                    attackRegeneration5
                });

            // Rich is a passive entry in EndBattle, the only entry in that phase. Its Bonus is a
            // Money whose second constructor argument equals the Level (1 to 5), with the first
            // argument 0.
            var attackRich = new RichActionConfig
            {
                SkillName = SkillName.Rich,
                Name = ActionName.Rich,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.EndBattle,
                IsActive = false,
                Bonus = new Money(0, 1)
            };
            // Each clone gets a newly built Money instead of changing the copied Bonus, so the
            // Level 1 value stays 1 whatever Clone does with that property.
            var attackRich2 = (RichActionConfig)attackRich.Clone();
            attackRich2.Level = 2;
            attackRich2.Bonus = new Money(0, 2);

            var attackRich3 = (RichActionConfig)attackRich.Clone();
            attackRich3.Level = 3;
            attackRich3.Bonus = new Money(0, 3);

            var attackRich4 = (RichActionConfig)attackRich.Clone();
            attackRich4.Level = 4;
            attackRich4.Bonus = new Money(0, 4);

            var attackRich5 = (RichActionConfig)attackRich.Clone();
            attackRich5.Level = 5;
            attackRich5.Bonus = new Money(0, 5);

            config.AddRange(new[]
                {
                    attackRich,
                    attackRich2,
                    attackRich3,
                    attackRich4,
                    attackRich5
                });

            // Despite the local name, this series raises Speed under
            // SkillName.MasterySpeed. All four ParameterBonus series below add 5 per level
            // (5 to 25).
            var immortalityDefaultSkill = new ParameterBonusActionConfig
                {
                    SkillName = SkillName.MasterySpeed,
                    Name = ActionName.ParameterBonus,
                    Level = 1,
                    Weight = 0,
                    Phase = ActionPhase.StartBattle,
                    IsActive = false,
                    Parameter = BaseParameter.Speed,
                    Amount = 5
                };

            // Each Speed clone overwrites only Level and Amount. Parameter, Phase and IsActive
            // carry over from Level 1.
            var immortalityDefaultSkill2 = (ParameterBonusActionConfig)immortalityDefaultSkill.Clone();
            immortalityDefaultSkill2.Level = 2;
            immortalityDefaultSkill2.Amount = 10;
            var immortalityDefaultSkill3 = (ParameterBonusActionConfig)immortalityDefaultSkill.Clone();
            immortalityDefaultSkill3.Level = 3;
            immortalityDefaultSkill3.Amount = 15;
            var immortalityDefaultSkill4 = (ParameterBonusActionConfig)immortalityDefaultSkill.Clone();
            immortalityDefaultSkill4.Level = 4;
            immortalityDefaultSkill4.Amount = 20;
            var immortalityDefaultSkill5 = (ParameterBonusActionConfig)immortalityDefaultSkill.Clone();
            immortalityDefaultSkill5.Level = 5;
            immortalityDefaultSkill5.Amount = 25;

            config.AddRange(new[]
                {
                    immortalityDefaultSkill,
                    immortalityDefaultSkill2,
                    immortalityDefaultSkill3,
                    immortalityDefaultSkill4,
                    immortalityDefaultSkill5,
                });

            // An Accuracy bonus with the same shape as the Speed series: passive, StartBattle,
            // Weight 0, Amount 5 × Level.
            var immortalityDefaultSkill6 = new ParameterBonusActionConfig
            {
                SkillName = SkillName.MasteryAccuracy,
                Name = ActionName.ParameterBonus,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                Parameter = BaseParameter.Accuracy,
                Amount = 5
            };

            var immortalityDefaultSkill7 = (ParameterBonusActionConfig)immortalityDefaultSkill6.Clone();
            immortalityDefaultSkill7.Level = 2;
            immortalityDefaultSkill7.Amount = 10;
            var immortalityDefaultSkill8 = (ParameterBonusActionConfig)immortalityDefaultSkill6.Clone();
            immortalityDefaultSkill8.Level = 3;
            immortalityDefaultSkill8.Amount = 15;
            var immortalityDefaultSkill9 = (ParameterBonusActionConfig)immortalityDefaultSkill6.Clone();
            immortalityDefaultSkill9.Level = 4;
            immortalityDefaultSkill9.Amount = 20;
            var immortalityDefaultSkill10 = (ParameterBonusActionConfig)immortalityDefaultSkill6.Clone();
            immortalityDefaultSkill10.Level = 5;
            immortalityDefaultSkill10.Amount = 25;

            config.AddRange(new[]
                {
                    immortalityDefaultSkill6,
                    immortalityDefaultSkill7,
                    immortalityDefaultSkill8,
                    immortalityDefaultSkill9,
                    immortalityDefaultSkill10,
                });

            // A Defense bonus under SkillName.ImmortalityDefenseImproving, with the same passive
            // StartBattle shape and Amount 5 × Level.
            var immortalityDefaultSkill16 = new ParameterBonusActionConfig
            {
                SkillName = SkillName.ImmortalityDefenseImproving,
                Name = ActionName.ParameterBonus,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                Parameter = BaseParameter.Defense,
                Amount = 5
            };

            var immortalityDefaultSkill17 = (ParameterBonusActionConfig)immortalityDefaultSkill16.Clone();
            immortalityDefaultSkill17.Level = 2;
            immortalityDefaultSkill17.Amount = 10;
            var immortalityDefaultSkill18 = (ParameterBonusActionConfig)immortalityDefaultSkill16.Clone();
            immortalityDefaultSkill18.Level = 3;
            immortalityDefaultSkill18.Amount = 15;
            var immortalityDefaultSkill19 = (ParameterBonusActionConfig)immortalityDefaultSkill16.Clone();
            immortalityDefaultSkill19.Level = 4;
            immortalityDefaultSkill19.Amount = 20;
            var immortalityDefaultSkill20 = (ParameterBonusActionConfig)immortalityDefaultSkill16.Clone();
            immortalityDefaultSkill20.Level = 5;
            immortalityDefaultSkill20.Amount = 25;

            config.AddRange(new[]
                {
                    immortalityDefaultSkill16,
                    immortalityDefaultSkill17,
                    immortalityDefaultSkill18,
                    immortalityDefaultSkill19,
                    immortalityDefaultSkill20,
                });

            // A HealthPoints bonus under UpgradeHealth. It is the only entry with Phase
            // StartMission. Defender1's UpgradeHealth 5 matches the Level 5 Amount of 25.
            var immortalityDefaultSkill21 = new ParameterBonusActionConfig
            {
                SkillName = SkillName.UpgradeHealth,
                Name = ActionName.ParameterBonus,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartMission,
                IsActive = false,
                Parameter = BaseParameter.HealthPoints,
                Amount = 5
            };

            var immortalityDefaultSkill22 = (ParameterBonusActionConfig)immortalityDefaultSkill21.Clone();
            immortalityDefaultSkill22.Level = 2;
            immortalityDefaultSkill22.Amount = 10;
            var immortalityDefaultSkill23 = (ParameterBonusActionConfig)immortalityDefaultSkill21.Clone();
            immortalityDefaultSkill23.Level = 3;
            immortalityDefaultSkill23.Amount = 15;
            var immortalityDefaultSkill24 = (ParameterBonusActionConfig)immortalityDefaultSkill21.Clone();
            immortalityDefaultSkill24.Level = 4;
            immortalityDefaultSkill24.Amount = 20;
            var immortalityDefaultSkill25 = (ParameterBonusActionConfig)immortalityDefaultSkill21.Clone();
            immortalityDefaultSkill25.Level = 5;
            immortalityDefaultSkill25.Amount = 25;

            config.AddRange(new[]
                {
                    immortalityDefaultSkill21,
                    immortalityDefaultSkill22,
                    immortalityDefaultSkill23,
                    immortalityDefaultSkill24,
                    immortalityDefaultSkill25,
                });

            // Passive crit chance: Chance is 10 × Level, from 10 to 50, in StartBattle, under
            // CritPassiveImprovingProbablity.
            var theSecretDefaultSkill = new HasChanceActionConfig
                                            {
                                                SkillName = SkillName.CritPassiveImprovingProbablity,
                                                Name = ActionName.ImprovingCritChance,
                                                Level = 1,
                                                Weight = 0,
                                                Phase = ActionPhase.StartBattle,
                                                IsActive = false,
                                                Chance = 10
                                            };

            var theSecretDefaultSkill2 = (HasChanceActionConfig)theSecretDefaultSkill.Clone();
            theSecretDefaultSkill2.Level = 2;
            theSecretDefaultSkill2.Chance = 20;
            var theSecretDefaultSkill3 = (HasChanceActionConfig)theSecretDefaultSkill.Clone();
            theSecretDefaultSkill3.Level = 3;
            theSecretDefaultSkill3.Chance = 30;
            var theSecretDefaultSkill4 = (HasChanceActionConfig)theSecretDefaultSkill.Clone();
            theSecretDefaultSkill4.Level = 4;
            theSecretDefaultSkill4.Chance = 40;
            // The Level 5 Chance of 50 equals CritChanceLimit in GetSimulationFactors.
            var theSecretDefaultSkill5 = (HasChanceActionConfig)theSecretDefaultSkill.Clone();
            theSecretDefaultSkill5.Level = 5;
            theSecretDefaultSkill5.Chance = 50;

            config.AddRange(new[]
                {
                    theSecretDefaultSkill,
                    theSecretDefaultSkill2,
                    theSecretDefaultSkill3,
                    theSecretDefaultSkill4,
                    theSecretDefaultSkill5,
                });

            // Passive crit duration, under CritPassiveImprovingDuration: Duration equals Level (1
            // to 5), in StartBattle.
            var castiglioneDefaultSkill = new HasDurationActionConfig
            {
                SkillName = SkillName.CritPassiveImprovingDuration,
                Name = ActionName.ImprovingCritDuration,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                Duration = 1
            };

            var castiglioneDefaultSkill2 = (HasDurationActionConfig) castiglioneDefaultSkill.Clone();
            castiglioneDefaultSkill2.Level = 2;
            castiglioneDefaultSkill2.Duration = 2;
            var castiglioneDefaultSkill3 = (HasDurationActionConfig) castiglioneDefaultSkill.Clone();
            castiglioneDefaultSkill3.Level = 3;
            castiglioneDefaultSkill3.Duration = 3;
            var castiglioneDefaultSkill4 = (HasDurationActionConfig) castiglioneDefaultSkill.Clone();
            castiglioneDefaultSkill4.Level = 4;
            castiglioneDefaultSkill4.Duration = 4;
            var castiglioneDefaultSkill5 = (HasDurationActionConfig) castiglioneDefaultSkill.Clone();
            castiglioneDefaultSkill5.Level = 5;
            castiglioneDefaultSkill5.Duration = 5;

            config.AddRange(new[]
                {
                    castiglioneDefaultSkill,
                    castiglioneDefaultSkill2,
                    castiglioneDefaultSkill3,
                    castiglioneDefaultSkill4,
                    castiglioneDefaultSkill5,
                });

            // This redistribution moves value from HealthPoints to Accuracy. IncreaseAmount and
            // DecreaseAmount are equal at every level, both 10 × Level.
            var parameterRedistributionSkill = new ParameterRedistributionActionConfig
            {
                SkillName = SkillName.ParameterRedistribution,
                Name = ActionName.ParameterRedistribution,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                ParameterToIncrease = BaseParameter.Accuracy,
                IncreaseAmount = 10,
                ParameterToDecrease = BaseParameter.HealthPoints,
                DecreaseAmount = 10
            };

            // Each clone sets both amounts. Setting only one would leave the other at the Level 1
            // value of 10 and break the equal trade.
            var parameterRedistributionSkill2 = (ParameterRedistributionActionConfig)parameterRedistributionSkill.Clone();
            parameterRedistributionSkill2.Level = 2;
            parameterRedistributionSkill2.IncreaseAmount = 20;
            parameterRedistributionSkill2.DecreaseAmount = 20;

            var parameterRedistributionSkill3 = (ParameterRedistributionActionConfig)parameterRedistributionSkill.Clone();
            parameterRedistributionSkill3.Level = 3;
            parameterRedistributionSkill3.IncreaseAmount = 30;
            parameterRedistributionSkill3.DecreaseAmount = 30;

            var parameterRedistributionSkill4 = (ParameterRedistributionActionConfig)parameterRedistributionSkill.Clone();
            parameterRedistributionSkill4.Level = 4;
            parameterRedistributionSkill4.IncreaseAmount = 40;
            parameterRedistributionSkill4.DecreaseAmount = 40;

            var parameterRedistributionSkill5 = (ParameterRedistributionActionConfig)parameterRedistributionSkill.Clone();
            parameterRedistributionSkill5.Level = 5;
            parameterRedistributionSkill5.IncreaseAmount = 50;
            parameterRedistributionSkill5.DecreaseAmount = 50;

            config.AddRange(new[]
                {
                    parameterRedistributionSkill,
                    parameterRedistributionSkill2,
                    parameterRedistributionSkill3,
                    parameterRedistributionSkill4,
                    parameterRedistributionSkill5,
                });

            // RecklessAim runs at StartRound with Duration equal to the level. No skill of the
            // factory applies it, so no sample soldier has it.
            var recklessAimSkill = new HasDurationActionConfig
            {
                SkillName = SkillName.RecklessAim,
                Name = ActionName.RecklessAim,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartRound,
                IsActive = false,
                Duration = 1
            };

            // Only Level and Duration differ between these clones. Each clone sets Duration equal
            // to its Level.
            var recklessAimSkill2 = (HasDurationActionConfig)recklessAimSkill.Clone();
            recklessAimSkill2.Level = 2;
            recklessAimSkill2.Duration = 2;
            var recklessAimSkill3 = (HasDurationActionConfig)recklessAimSkill.Clone();
            recklessAimSkill3.Level = 3;
            recklessAimSkill3.Duration = 3;
            var recklessAimSkill4 = (HasDurationActionConfig)recklessAimSkill.Clone();
            recklessAimSkill4.Level = 4;
            recklessAimSkill4.Duration = 4;
            var recklessAimSkill5 = (HasDurationActionConfig)recklessAimSkill.Clone();
            recklessAimSkill5.Level = 5;
            recklessAimSkill5.Duration = 5;

            config.AddRange(new[]
                {
                    recklessAimSkill,
                    recklessAimSkill2,
                    recklessAimSkill3,
                    recklessAimSkill4,
                    recklessAimSkill5,
                });

            // AdditionalAmmo is passive in StartBattle, with Amount equal to Level (1 to 5). As a
            // plain HasAmountActionConfig, it names no weapon.
            var additionalAmmoSkill = new HasAmountActionConfig
            {
                SkillName = SkillName.AdditionalAmmo,
                Name = ActionName.AdditionalAmmo,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                Amount = 1
            };

            var additionalAmmoSkill2 = (HasAmountActionConfig)additionalAmmoSkill.Clone();
            additionalAmmoSkill2.Level = 2;
            additionalAmmoSkill2.Amount = 2;
            var additionalAmmoSkill3 = (HasAmountActionConfig)additionalAmmoSkill.Clone();
            additionalAmmoSkill3.Level = 3;
            additionalAmmoSkill3.Amount = 3;
            var additionalAmmoSkill4 = (HasAmountActionConfig)additionalAmmoSkill.Clone();
            additionalAmmoSkill4.Level = 4;
            additionalAmmoSkill4.Amount = 4;
            var additionalAmmoSkill5 = (HasAmountActionConfig)additionalAmmoSkill.Clone();
            additionalAmmoSkill5.Level = 5;
            additionalAmmoSkill5.Amount = 5;

            config.AddRange(new[]
                {
                    additionalAmmoSkill,
                    additionalAmmoSkill2,
                    additionalAmmoSkill3,
                    additionalAmmoSkill4,
                    additionalAmmoSkill5
                });

            // Reposition, under RepositionImprovingCritRange, is active with Weight 500, the
            // highest Weight in the list, shared with Approach and Resurrection. MinDistance 7 and
            // MaxDistance 8 stay the same at every level.
            var repositionDefaultSkill = new RepositionActionConfig
                                   {
                                       SkillName = SkillName.RepositionImprovingCritRange,
                                       Name = ActionName.Reposition,
                                       Level = 1,
                                       Weight = 500,
                                       Phase = ActionPhase.StartBattle,
                                       IsActive = true,
                                       Chance = 20,
                                       MinDistance = 7,
                                       MaxDistance = 8
                                   };

            // Only Chance changes: 20 × Level, reaching 100 at Level 5.
            var repositionDefaultSkill2 = (RepositionActionConfig)repositionDefaultSkill.Clone();
            repositionDefaultSkill2.Level = 2;
            repositionDefaultSkill2.Chance = 40;
            var repositionDefaultSkill3 = (RepositionActionConfig)repositionDefaultSkill.Clone();
            repositionDefaultSkill3.Level = 3;
            repositionDefaultSkill3.Chance = 60;
            var repositionDefaultSkill4 = (RepositionActionConfig)repositionDefaultSkill.Clone();
            repositionDefaultSkill4.Level = 4;
            repositionDefaultSkill4.Chance = 80;
            var repositionDefaultSkill5 = (RepositionActionConfig)repositionDefaultSkill.Clone();
            repositionDefaultSkill5.Level = 5;
            repositionDefaultSkill5.Chance = 100;

            config.AddRange(new[]
                {
                    repositionDefaultSkill,
                    repositionDefaultSkill2,
                    repositionDefaultSkill3,
                    repositionDefaultSkill4,
                    repositionDefaultSkill5,
                });

            // SecondAttackAppearanceInSteps is active in StartBattle with Weight 200. Duration
            // equals Level (1 to 5).
            var secondAttackDefaultSkill = new HasDurationActionConfig
                                   {
                                       SkillName = SkillName.SecondAttackStartSteps,
                                       Name = ActionName.SecondAttackAppearanceInSteps,
                                       Level = 1,
                                       Weight = 200,
                                       Phase = ActionPhase.StartBattle,
                                       IsActive = true,
                                       Duration = 1,
                                   };

            var secondAttackDefaultSkill2 = (HasDurationActionConfig)secondAttackDefaultSkill.Clone();
            secondAttackDefaultSkill2.Level = 2;
            secondAttackDefaultSkill2.Duration = 2;
            var secondAttackDefaultSkill3 = (HasDurationActionConfig)secondAttackDefaultSkill.Clone();
            secondAttackDefaultSkill3.Level = 3;
            secondAttackDefaultSkill3.Duration = 3;
            var secondAttackDefaultSkill4 = (HasDurationActionConfig)secondAttackDefaultSkill.Clone();
            secondAttackDefaultSkill4.Level = 4;
            secondAttackDefaultSkill4.Duration = 4;
            var secondAttackDefaultSkill5 = (HasDurationActionConfig)secondAttackDefaultSkill.Clone();
            secondAttackDefaultSkill5.Level = 5;
            secondAttackDefaultSkill5.Duration = 5;

            config.AddRange(new[]
                {
                    secondAttackDefaultSkill,
                    secondAttackDefaultSkill2,
                    secondAttackDefaultSkill3,
                    secondAttackDefaultSkill4,
                    secondAttackDefaultSkill5               
                });

            // OverShot is a melee-range weapon (1 to 1) that always applies Stiffness for 2.
            // Damage rises by roughly 7 to 8 min and 15 max per level.
            var attackOverShot = new AttackActionConfig
                                     {
                                         SkillName = SkillName.OverShot,
                                         Name = ActionName.WeaponAttack,
                                         Level = 1,
                                         Weight = 300,
                                         Phase = ActionPhase.TurnAny,
                                         IsActive = true,
                                         AttackConfig = new AttackConfig
                                             {
                                                 Weapon = WeaponName.OverShot,
                                                 WeaponWeight = 0,
                                                 AmmoConsumption = 1,
                                                 AmmoCapacity = 3,
                                                 MinDmg = 33,
                                                 MaxDmg = 65,
                                                 AdditionalDamageArea = 0,
                                                 Burst = 1,
                                                 MinRange = 1,
                                                 MaxRange = 1,
                                                 CritMultiplier = 1,
                                                 HitChance = 90,
                                                 SecondEffect = SecondEffectType.Stiffness,
                                                 SecondEffectConfig = new HasDurationEffectConfig
                                                 {
                                                     Chance = 100,
                                                     InteractionCondition = InteractionCondition.Then,
                                                     Duration = 2
                                                 }
                                             }
                                     };
            // The OverShot clones change only Level and damage. The capacity of 3, HitChance 90
            // and the Stiffness effect carry over from Level 1.
            var attackOverShot2 = (AttackActionConfig)attackOverShot.Clone();
            attackOverShot2.Level = 2;
            attackOverShot2.AttackConfig.MinDmg = 40;
            attackOverShot2.AttackConfig.MaxDmg = 80;
            var attackOverShot3 = (AttackActionConfig)attackOverShot.Clone();
            attackOverShot3.Level = 3;
            attackOverShot3.AttackConfig.MinDmg = 48;
            attackOverShot3.AttackConfig.MaxDmg = 95;
            var attackOverShot4 = (AttackActionConfig)attackOverShot.Clone();
            attackOverShot4.Level = 4;
            attackOverShot4.AttackConfig.MinDmg = 55;
            attackOverShot4.AttackConfig.MaxDmg = 110;
            var attackOverShot5 = (AttackActionConfig)attackOverShot.Clone();
            attackOverShot5.Level = 5;
            attackOverShot5.AttackConfig.MinDmg = 63;
            attackOverShot5.AttackConfig.MaxDmg = 125;

            config.AddRange(new[]
                {
                    attackOverShot,
                    attackOverShot2,
                    attackOverShot3,
                    attackOverShot4,
                    attackOverShot5
                });

            // AK, under MainAttackWithActiveness, is in TurnFirst with a range of 3 to 10, a
            // capacity of 4, HitChance 150 and Weight 350.
            var attackAK = new AttackActionConfig
                               {
                                   SkillName = SkillName.MainAttackWithActiveness,
                                   Name = ActionName.WeaponAttack,
                                   Level = 1,
                                   Weight = 350,
                                   Phase = ActionPhase.TurnFirst,
                                   IsActive = true,
                                   AttackConfig = new AttackConfig
                                       {
                                           Weapon = WeaponName.AK,
                                           WeaponWeight = 1,
                                           AmmoConsumption = 1,
                                           AmmoCapacity = 4,
                                           MinDmg = 30,
                                           MaxDmg = 60,
                                           AdditionalDamageArea = 0,
                                           Burst = 1,
                                           MinRange = 3,
                                           MaxRange = 10,
                                           CritMultiplier = 1,
                                           HitChance = 150,
                                           SecondEffect = SecondEffectType.None
                                       }
                               };
            // MaxDmg rises by 15 per level, from 60 to 120, and MinDmg is half of it rounded up:
            // 75 gives 38 and 105 gives 53.
            var attackAK2 = (AttackActionConfig)attackAK.Clone();
            attackAK2.Level = 2;
            attackAK2.AttackConfig.MinDmg = 38;
            attackAK2.AttackConfig.MaxDmg = 75;
            var attackAK3 = (AttackActionConfig)attackAK.Clone();
            attackAK3.Level = 3;
            attackAK3.AttackConfig.MinDmg = 45;
            attackAK3.AttackConfig.MaxDmg = 90;
            var attackAK4 = (AttackActionConfig)attackAK.Clone();
            attackAK4.Level = 4;
            attackAK4.AttackConfig.MinDmg = 53;
            attackAK4.AttackConfig.MaxDmg = 105;
            var attackAK5 = (AttackActionConfig)attackAK.Clone();
            attackAK5.Level = 5;
            attackAK5.AttackConfig.MinDmg = 60;
            attackAK5.AttackConfig.MaxDmg = 120;

            config.AddRange(new[]
                                 {
                                     attackAK,
                                     attackAK2,
                                     attackAK3,
                                     attackAK4,
                                     attackAK5
                                 });

            // Apaches, under SpecialStrikes, shares AK's phase, range and HitChance, with a single
            // round of ammo and higher damage.
            var attackApaches = new AttackActionConfig
                                    {
                                        SkillName = SkillName.SpecialStrikes,
                                        Name = ActionName.WeaponAttack,
                                        Level = 1,
                                        Weight = 350,
                                        Phase = ActionPhase.TurnFirst,
                                        IsActive = true,
                                        AttackConfig = new AttackConfig
                                            {
                                                Weapon = WeaponName.Apaches,
                                                WeaponWeight = 1,
                                                AmmoConsumption = 1,
                                                AmmoCapacity = 1,
                                                MinDmg = 40,
                                                MaxDmg = 80,
                                                AdditionalDamageArea = 0,
                                                Burst = 1,
                                                MinRange = 3,
                                                MaxRange = 10,
                                                CritMultiplier = 1,
                                                HitChance = 150,
                                                SecondEffect = SecondEffectType.None
                                            }
                                    };
            // Damage rises by 10 and 20 per level, from 40/80 to 80/160. Its Level 5 MaxDmg of 160
            // is the highest among the weapon series.
            var attackApaches2 = (AttackActionConfig)attackApaches.Clone();
            attackApaches2.Level = 2;
            attackApaches2.AttackConfig.MinDmg = 50;
            attackApaches2.AttackConfig.MaxDmg = 100;
            var attackApaches3 = (AttackActionConfig)attackApaches.Clone();
            attackApaches3.Level = 3;
            attackApaches3.AttackConfig.MinDmg = 60;
            attackApaches3.AttackConfig.MaxDmg = 120;
            var attackApaches4 = (AttackActionConfig)attackApaches.Clone();
            attackApaches4.Level = 4;
            attackApaches4.AttackConfig.MinDmg = 70;
            attackApaches4.AttackConfig.MaxDmg = 140;
            var attackApaches5 = (AttackActionConfig)attackApaches.Clone();
            attackApaches5.Level = 5;
            attackApaches5.AttackConfig.MinDmg = 80;
            attackApaches5.AttackConfig.MaxDmg = 160;

            config.AddRange(new[]
                                 {
                                     attackApaches,
                                     attackApaches2,
                                     attackApaches3,
                                     attackApaches4,
                                     attackApaches5
                                 });

            // A second redistribution skill, ParameterRedistribution_2, moves value from Defense
            // to Speed with the same 10 × Level amounts as the first. It reuses
            // ActionName.ParameterRedistribution and differs only in SkillName and the two
            // parameters.
            var parameterRedistributionSkill6 = new ParameterRedistributionActionConfig
            {
                SkillName = SkillName.ParameterRedistribution_2,
                Name = ActionName.ParameterRedistribution,
                Level = 1,
                Weight = 0,
                Phase = ActionPhase.StartBattle,
                IsActive = false,
                ParameterToIncrease = BaseParameter.Speed,
                IncreaseAmount = 10,
                ParameterToDecrease = BaseParameter.Defense,
                DecreaseAmount = 10
            };

            var parameterRedistributionSkill7 = (ParameterRedistributionActionConfig)parameterRedistributionSkill6.Clone();
            parameterRedistributionSkill7.Level = 2;
            parameterRedistributionSkill7.IncreaseAmount = 20;
            parameterRedistributionSkill7.DecreaseAmount = 20;

            var parameterRedistributionSkill8 = (ParameterRedistributionActionConfig)parameterRedistributionSkill6.Clone();
            parameterRedistributionSkill8.Level = 3;
            parameterRedistributionSkill8.IncreaseAmount = 30;
            parameterRedistributionSkill8.DecreaseAmount = 30;

            var parameterRedistributionSkill9 = (ParameterRedistributionActionConfig)parameterRedistributionSkill6.Clone();
            parameterRedistributionSkill9.Level = 4;
            parameterRedistributionSkill9.IncreaseAmount = 40;
            parameterRedistributionSkill9.DecreaseAmount = 40;

            var parameterRedistributionSkill10 = (ParameterRedistributionActionConfig)parameterRedistributionSkill6.Clone();
            parameterRedistributionSkill10.Level = 5;
            parameterRedistributionSkill10.IncreaseAmount = 50;
            parameterRedistributionSkill10.DecreaseAmount = 50;

            config.AddRange(new[]
                {
                    parameterRedistributionSkill6,
                    parameterRedistributionSkill7,
                    parameterRedistributionSkill8,
                    parameterRedistributionSkill9,
                    parameterRedistributionSkill10,
                });

            // Stop does little damage, 5 to 10 at Level 1, but always applies Poison (Chance 100)
            // with Duration 1. It has a range of 2 to 10, HitChance 150 and one round of ammo, in
            // TurnSecond.
            var attackStop = new AttackActionConfig
                                 {
                                     SkillName = SkillName.Stop,
                                     Name = ActionName.WeaponAttack,
                                     Level = 1,
                                     Weight = 300,
                                     Phase = ActionPhase.TurnSecond,
                                     IsActive = true,
                                     AttackConfig = new AttackConfig
                                         {
                                             Weapon = WeaponName.Stop,
                                             WeaponWeight = 1,
                                             AmmoConsumption = 1,
                                             AmmoCapacity = 1,
                                             MinDmg = 5,
                                             MaxDmg = 10,
                                             AdditionalDamageArea = 0,
                                             Burst = 1,
                                             MinRange = 2,
                                             MaxRange = 10,
                                             CritMultiplier = 1,
                                             HitChance = 150,
                                             SecondEffect = SecondEffectType.Poison,
                                             SecondEffectConfig = new HasDurationEffectConfig
                                             {
                                                 Chance = 100,
                                                 InteractionCondition = InteractionCondition.Then,
                                                 Duration = 1
                                             }
                                         }
                                 };
            // The Duration lines cast to HasDurationEffectConfig, the type the Level 1 entry
            // builds. Poison Duration equals Level, MinDmg is 5 × Level and MaxDmg is 10 × Level,
            // so Level 5 deals 25 to 50 and poisons for 5.
            var attackStop2 = (AttackActionConfig)attackStop.Clone();
            attackStop2.Level = 2;
            attackStop2.AttackConfig.MinDmg = 10;
            attackStop2.AttackConfig.MaxDmg = 20;
            ((HasDurationEffectConfig)attackStop2.AttackConfig.SecondEffectConfig).Duration = 2;
            var attackStop3 = (AttackActionConfig)attackStop.Clone();
            attackStop3.Level = 3;
            attackStop3.AttackConfig.MinDmg = 15;
            attackStop3.AttackConfig.MaxDmg = 30;
            ((HasDurationEffectConfig)attackStop3.AttackConfig.SecondEffectConfig).Duration = 3;
            var attackStop4 = (AttackActionConfig)attackStop.Clone();
            attackStop4.Level = 4;
            attackStop4.AttackConfig.MinDmg = 20;
            attackStop4.AttackConfig.MaxDmg = 40;
            ((HasDurationEffectConfig)attackStop4.AttackConfig.SecondEffectConfig).Duration = 4;
            var attackStop5 = (AttackActionConfig)attackStop.Clone();
            attackStop5.Level = 5;
            attackStop5.AttackConfig.MinDmg = 25;
            attackStop5.AttackConfig.MaxDmg = 50;
            ((HasDurationEffectConfig)attackStop5.AttackConfig.SecondEffectConfig).Duration = 5;

            config.AddRange(new[]
                                 {
                                     attackStop,
                                     attackStop2,
                                     attackStop3,
                                     attackStop4,
                                     attackStop5
                                 });

            // Approach, under ApproachImproving, reuses RepositionActionConfig with Chance 100 at
            // every level. Each level has a single distance, with MinDistance and MaxDistance both
            // equal to Level.
            var approachSkill = new RepositionActionConfig
                                   {
                                       SkillName = SkillName.ApproachImproving,
                                       Name = ActionName.Approach,
                                       Level = 1,
                                       Weight = 500,
                                       Phase = ActionPhase.StartBattle,
                                       IsActive = true,
                                       Chance = 100,
                                       MinDistance = 1,
                                       MaxDistance = 1
                                   };

            // Both distance fields are set on each clone so they stay equal. Setting only one
            // would leave the other at the Level 1 value of 1.
            var approachSkill2 = (RepositionActionConfig)approachSkill.Clone();
            approachSkill2.Level = 2;
            approachSkill2.MinDistance = 2;
            approachSkill2.MaxDistance = 2;
            var approachSkill3 = (RepositionActionConfig)approachSkill.Clone();
            approachSkill3.Level = 3;
            approachSkill3.MinDistance = 3;
            approachSkill3.MaxDistance = 3;
            var approachSkill4 = (RepositionActionConfig)approachSkill.Clone();
            approachSkill4.Level = 4;
            approachSkill4.MinDistance = 4;
            approachSkill4.MaxDistance = 4;
            var approachSkill5 = (RepositionActionConfig)approachSkill.Clone();
            approachSkill5.Level = 5;
            approachSkill5.MinDistance = 5;
            approachSkill5.MaxDistance = 5;

            config.AddRange(new[]
                {
                    approachSkill,
                    approachSkill2,
                    approachSkill3,
                    approachSkill4,
                    approachSkill5,
                });

            // Passive evasion: Chance starts at 20 and adds 10 per level, ending at 60. The crit
            // chance series also adds 10 per level but starts at 10.
            var evasionSkill = new HasChanceActionConfig
                                            {
                                                SkillName = SkillName.EvasionImproving,
                                                Name = ActionName.Evasion,
                                                Level = 1,
                                                Weight = 0,
                                                Phase = ActionPhase.StartBattle,
                                                IsActive = false,
                                                Chance = 20
                                            };

            var evasionSkill2 = (HasChanceActionConfig)evasionSkill.Clone();
            evasionSkill2.Level = 2;
            evasionSkill2.Chance = 30;
            var evasionSkill3 = (HasChanceActionConfig)evasionSkill.Clone();
            evasionSkill3.Level = 3;
            evasionSkill3.Chance = 40;
            var evasionSkill4 = (HasChanceActionConfig)evasionSkill.Clone();
            evasionSkill4.Level = 4;
            evasionSkill4.Chance = 50;
            var evasionSkill5 = (HasChanceActionConfig)evasionSkill.Clone();
            evasionSkill5.Level = 5;
            evasionSkill5.Chance = 60;

            config.AddRange(new[]
                {
                    evasionSkill,
                    evasionSkill2,
                    evasionSkill3,
                    evasionSkill4,
                    evasionSkill5,
                });

            // Sprint is an active MoveActionConfig with its own ActionName.Sprint. CellsToMove is
            // Level + 2 (3 to 7), more than the 2 of the basic Move entry at every level.
            var sprintSkill = new MoveActionConfig
                {
                    SkillName = SkillName.Sprint,
                    Name = ActionName.Sprint,
                    Level = 1,
                    Weight = 200,
                    Phase = ActionPhase.TurnFirst,
                    IsActive = true,
                    CellsToMove = 3
                };

            var sprintSkill2 = (MoveActionConfig)sprintSkill.Clone();
            sprintSkill2.Level = 2;
            sprintSkill2.CellsToMove = 4;
            var sprintSkill3 = (MoveActionConfig)sprintSkill.Clone();
            sprintSkill3.Level = 3;
            sprintSkill3.CellsToMove = 5;
            var sprintSkill4 = (MoveActionConfig)sprintSkill.Clone();
            sprintSkill4.Level = 4;
            sprintSkill4.CellsToMove = 6;
            var sprintSkill5 = (MoveActionConfig)sprintSkill.Clone();
            sprintSkill5.Level = 5;
            sprintSkill5.CellsToMove = 7;

            config.AddRange(new[]
                {
                    sprintSkill,
                    sprintSkill2,
                    sprintSkill3,
                    sprintSkill4,
                    sprintSkill5
                });

            // Heal is active in TurnSecond with Weight 400. HealAmount is 20 × Level and Usages
            // equals Level, so Level 3 heals 60 up to 3 times.
            var healSkill = new HealActionConfig
                {
                    SkillName = SkillName.Heal,
                    Name = ActionName.Heal,
                    Level = 1,
                    Weight = 400,
                    Phase = ActionPhase.TurnSecond,
                    IsActive = true,
                    HealAmount = 20,
                    Usages = 1
                };

            var healSkill2 = (HealActionConfig)healSkill.Clone();
            healSkill2.Level = 2;
            healSkill2.HealAmount = 40;
            healSkill2.Usages = 2;
            var healSkill3 = (HealActionConfig)healSkill.Clone();
            healSkill3.Level = 3;
            healSkill3.HealAmount = 60;
            healSkill3.Usages = 3;
            var healSkill4 = (HealActionConfig)healSkill.Clone();
            healSkill4.Level = 4;
            healSkill4.HealAmount = 80;
            healSkill4.Usages = 4;
            var healSkill5 = (HealActionConfig)healSkill.Clone();
            healSkill5.Level = 5;
            healSkill5.HealAmount = 100;
            healSkill5.Usages = 5;

            config.AddRange(new[]
                {
                    healSkill,
                    healSkill2,
                    healSkill3,
                    healSkill4,
                    healSkill5
                });

            // Group heal uses the same HealActionConfig type as Heal and is told apart only by
            // ActionName.MassHeal and its own SkillName. Reusing ActionName.Heal here would merge
            // the two skills' entries under one action name.
            var groupHealSkill = new HealActionConfig
                {
                    SkillName = SkillName.MassHeal,
                    Name = ActionName.MassHeal,
                    Level = 1,
                    Weight = 200,
                    Phase = ActionPhase.TurnBoth,
                    IsActive = true,
                    HealAmount = 10,
                    Usages = 1
                };

            // Mass heal levels set HealAmount to 10 × Level, half of Heal at the same level, and
            // Usages equal to Level.
            var groupHealSkill2 = (HealActionConfig)groupHealSkill.Clone();
            groupHealSkill2.Level = 2;
            groupHealSkill2.HealAmount = 20;
            groupHealSkill2.Usages = 2;
            var groupHealSkill3 = (HealActionConfig)groupHealSkill.Clone();
            groupHealSkill3.Level = 3;
            groupHealSkill3.HealAmount = 30;
            groupHealSkill3.Usages = 3;
            var groupHealSkill4 = (HealActionConfig)groupHealSkill.Clone();
            groupHealSkill4.Level = 4;
            groupHealSkill4.HealAmount = 40;
            groupHealSkill4.Usages = 4;
            var groupHealSkill5 = (HealActionConfig)groupHealSkill.Clone();
            groupHealSkill5.Level = 5;
            groupHealSkill5.HealAmount = 50;
            groupHealSkill5.Usages = 5;

            config.AddRange(new[]
                {
                    groupHealSkill,
                    groupHealSkill2,
                    groupHealSkill3,
                    groupHealSkill4,
                    groupHealSkill5
                });

            // Resurrection is active in TurnBoth with Weight 500 and a fixed MaxRange of 3.
            // HealAmount is 15 × Level, from 15 to 75.
            var attackRebirth = new ResurrectionActionConfig
                {
                    SkillName = SkillName.Resurrection,
                    Name = ActionName.Resurrection,
                    Level = 1,
                    Weight = 500,
                    Phase = ActionPhase.TurnBoth,
                    IsActive = true,
                    HealAmount = 15,
                    MaxRange = 3,
                    MaxUsages = 1
                };
            // MaxUsages is set to 1 on every clone, the same value as Level 1, so only Level and
            // HealAmount differ between the five levels.
            var attackRebirth2 = (ResurrectionActionConfig)attackRebirth.Clone();
            attackRebirth2.Level = 2;
            attackRebirth2.HealAmount = 30;
            attackRebirth2.MaxUsages = 1;

            var attackRebirth3 = (ResurrectionActionConfig)attackRebirth.Clone();
            attackRebirth3.Level = 3;
            attackRebirth3.HealAmount = 45;
            attackRebirth3.MaxUsages = 1;

            var attackRebirth4 = (ResurrectionActionConfig)attackRebirth.Clone();
            attackRebirth4.Level = 4;
            attackRebirth4.HealAmount = 60;
            attackRebirth4.MaxUsages = 1;

            var attackRebirth5 = (ResurrectionActionConfig)attackRebirth.Clone();
            attackRebirth5.Level = 5;
            attackRebirth5.HealAmount = 75;
            attackRebirth5.MaxUsages = 1;

            config.AddRange(new[]
                {
                    attackRebirth,
                    attackRebirth2,
                    attackRebirth3,
                    attackRebirth4,
                    attackRebirth5
                });

            // In the returned list the entries with SkillName null come first, and the five levels
            // of each skill sit together in Level order. The static constructor stores it as
            // Config.Actions.
            return config;
        }

        /// <summary>
        /// Builds four wound kinds. Each has a base weight, a crit flag, rating and level
        /// requirements, and a list of overdamage bands that each carry a WeightMultiplier. Down
        /// the list BaseWeight falls 100, 75, 20, 5 while PlayerRatingRequired rises 0, 0, 50, 250.
        /// Every entry requires soldier level 2, which the level 1 sample soldiers are below and
        /// the level 3 ones above.
        /// </summary>
        private static IList<WoundConfig> GetWoundsConfig()
        {
            IList<WoundConfig> config = new List<WoundConfig>();
            // MinorWound is the only kind with IsCritRequired false. Its single band runs from 0
            // to double.MaxValue with multiplier 1, so any non-negative overdamage falls in that
            // band.
            config.Add(new WoundConfig
                           {
                               Name = WoundName.MinorWound,
                               IsCritRequired = false,
                               BaseWeight = 100,
                               PlayerRatingRequired = 0,
                               SoldierLevelRequired = 2,
                               OverdamageConfig = new List<WoundOverdamageConfig>
                                                      {
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0,
                                                                  OverdamageMax = double.MaxValue,
                                                                  WeightMultiplier = 1
                                                              }
                                                      }
                           });
            // Critical requires a crit and has BaseWeight 75. Otherwise it is set up like
            // MinorWound, with one band and multiplier 1.
            config.Add(new WoundConfig
                           {
                               Name = WoundName.Critical,
                               IsCritRequired = true,
                               BaseWeight = 75,
                               PlayerRatingRequired = 0,
                               SoldierLevelRequired = 2,
                               OverdamageConfig = new List<WoundOverdamageConfig>
                                                      {
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0,
                                                                  OverdamageMax = double.MaxValue,
                                                                  WeightMultiplier = 1
                                                              }
                                                      }
                           });
            // Wound3 requires a crit and player rating 50. Its three bands split overdamage at
            // 0.25 and 0.5, with multipliers 1, 5 and 10. Each boundary is both one band's Max and
            // the next band's Min, so which band takes exactly 0.25 or 0.5 depends on how the
            // bounds are compared.
            config.Add(new WoundConfig
                           {
                               Name = WoundName.Wound3,
                               IsCritRequired = true,
                               BaseWeight = 20,
                               PlayerRatingRequired = 50,
                               SoldierLevelRequired = 2,
                               OverdamageConfig = new List<WoundOverdamageConfig>
                                                      {
                                                          new WoundOverdamageConfig
                                                              {
                                                                  // BaseWeight 20 times each band's multiplier gives
                                                                  // 20, 100 and 200.
                                                                  OverdamageMin = 0,
                                                                  OverdamageMax = 0.25,
                                                                  WeightMultiplier = 1
                                                              },
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0.25,
                                                                  OverdamageMax = 0.5,
                                                                  WeightMultiplier = 5
                                                              },
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0.5,
                                                                  OverdamageMax = double.MaxValue,
                                                                  WeightMultiplier = 10
                                                              }
                                                      }
                           });
            // Wound4 requires a crit and rating 250, the same number as the middle
            // PlayerRatingConfig entry. It has the smallest BaseWeight, 5, but the largest top
            // multiplier, 30.
            config.Add(new WoundConfig
                           {
                               Name = WoundName.Wound4,
                               IsCritRequired = true,
                               BaseWeight = 5,
                               PlayerRatingRequired = 250,
                               SoldierLevelRequired = 2,
                               OverdamageConfig = new List<WoundOverdamageConfig>
                                                      {
                                                          new WoundOverdamageConfig
                                                              {
                                                                  // BaseWeight 5 times the band multipliers gives 5,
                                                                  // 25 and 150. Below 0.25 that is a quarter of
                                                                  // Wound3's 20, and above 0.5 it is three quarters of
                                                                  // Wound3's 200.
                                                                  OverdamageMin = 0,
                                                                  OverdamageMax = 0.25,
                                                                  WeightMultiplier = 1
                                                              },
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0.25,
                                                                  OverdamageMax = 0.5,
                                                                  WeightMultiplier = 5
                                                              },
                                                          new WoundOverdamageConfig
                                                              {
                                                                  OverdamageMin = 0.5,
                                                                  OverdamageMax = double.MaxValue,
                                                                  WeightMultiplier = 30
                                                              }
                                                      }
                           });

            return config;
        }

        /// <summary>
        /// Builds one SoldierClassConfig per class, all with ExperienceRewardFactor 1.0, so no
        /// class differs from another by this factor. The list order comes from the AddRange call,
        /// not from declaration order.
        /// </summary>
        private static IList<SoldierClassConfig> GetSoldierClassesConfig()
        {
            var config = new List<SoldierClassConfig>();

            // Each entry is identified by its Class property, not by the local variable name;
            // maharajaConfig, for example, holds SoldierClass.Statham.
            var machineGunnerConfig = new SoldierClassConfig
                                          {
                                              Class = SoldierClass.Machinegunner,
                                              ExperienceRewardFactor = 1.0
                                          };

            var maharajaConfig = new SoldierClassConfig
            {
                Class = SoldierClass.Statham,
                ExperienceRewardFactor = 1.0
            };

            var universalConfig = new SoldierClassConfig
            {
                Class = SoldierClass.Universal,
                ExperienceRewardFactor = 1.0
            };

            var medicConfig = new SoldierClassConfig
                                  {
                                      Class = SoldierClass.Doctor,
                                      ExperienceRewardFactor = 1.0
                                  };

            var snipperConfig = new SoldierClassConfig
                                    {
                                        Class = SoldierClass.Sniper,
                                        ExperienceRewardFactor = 1.0
                                    };

            var destructorConfig = new SoldierClassConfig
                                       {
                                           Class = SoldierClass.Destructor,
                                           ExperienceRewardFactor = 1.0
                                       };

            var robotConfig = new SoldierClassConfig
                                  {
                                      Class = SoldierClass.Robot,
                                      ExperienceRewardFactor = 1.0
                                  };

            var stuntmanConfig = new SoldierClassConfig
            {
                Class = SoldierClass.StuntmanBrad,
                ExperienceRewardFactor = 1.0
            };

            var priestConfig = new SoldierClassConfig
            {
                Class = SoldierClass.Priest,
                ExperienceRewardFactor = 1.0
            };

            var assaultSoldierConfig = new SoldierClassConfig
            {
                Class = SoldierClass.AssaultSoldier,
                ExperienceRewardFactor = 1.0
            };

            var mageConfig = new SoldierClassConfig
            {
                Class = SoldierClass.Mage,
                ExperienceRewardFactor = 1.0
            };

            var vines = new SoldierClassConfig
            {
                Class = SoldierClass.Vines,
                ExperienceRewardFactor = 1.0
            };

            var cultist = new SoldierClassConfig
            {
                Class = SoldierClass.Cultist,
                ExperienceRewardFactor = 1.0
            };
            
            var detective = new SoldierClassConfig
            {
                Class = SoldierClass.Detective,
                ExperienceRewardFactor = 1.0
            };

            // Fourteen classes are added, with Doctor first and Machinegunner sixth. They include
            // the three classes the sample soldiers use: Doctor, Machinegunner and Statham.
            config.AddRange(new[]
                {
                    medicConfig,
                    maharajaConfig,
                    universalConfig,
                    destructorConfig,
                    snipperConfig,
                    machineGunnerConfig,
                    robotConfig,
                    stuntmanConfig,
                    priestConfig,
                    assaultSoldierConfig,
                    mageConfig,
                    vines,
                    cultist,
                    detective
                });

            return config;
        }

        /// <summary>
        /// Ten level entries, Level 1 to 10, each with an ExperienceReward. The reward doubles from
        /// 1 to 8 over Levels 1 to 4, then grows by 7, 10, 15 and then three steps of 20, ending at
        /// 100 for Level 10.
        /// </summary>
        private static IList<SoldierLevelConfig> GetSoldierLevelsConfig()
        {
            var config = new List<SoldierLevelConfig>();

            // The sample soldiers start at Level 1 or 3, which these entries pair with rewards 1
            // and 4.
            var levelOne = new SoldierLevelConfig
                                        {
                                            Level = 1,
                                            ExperienceReward = 1
                                        };

            var levelTwo = new SoldierLevelConfig
                                 {
                                     Level = 2,
                                     ExperienceReward = 2
                                 };

            var levelThree = new SoldierLevelConfig
                                 {
                                     Level = 3,
                                     ExperienceReward = 4
                                 };

            var levelFour = new SoldierLevelConfig
                                {
                                    Level = 4,
                                    ExperienceReward = 8
                                };

            var levelFive = new SoldierLevelConfig
                                {
                                    Level = 5,
                                    ExperienceReward = 15
                                };

            var levelSix = new SoldierLevelConfig
                                {
                                    Level = 6,
                                    ExperienceReward = 25
                                };

            var levelSeven = new SoldierLevelConfig
                                 {
                                     Level = 7,
                                     ExperienceReward = 40
                                 };

            var levelEight = new SoldierLevelConfig
                                 {
                                     Level = 8,
                                     ExperienceReward = 60
                                 };

            var levelNine = new SoldierLevelConfig
                                {
                                    Level = 9,
                                    ExperienceReward = 80
                                };

            var levelTen = new SoldierLevelConfig
                               {
                                   Level = 10,
                                   ExperienceReward = 100
                               };

            // Added in ascending Level order with no gaps, so an entry's position in the list is
            // its Level − 1.
            config.AddRange(new[]
                                {
                                    levelOne,
                                    levelTwo,
                                    levelThree,
                                    levelFour,
                                    levelFive,
                                    levelSix,
                                    levelSeven,
                                    levelEight,
                                    levelNine,
                                    levelTen
                                });

            return config;
        }

        /// <summary>
        /// Three rating thresholds, 0, 250 and 4000, paired with LostSkillsCount 0, 1 and 2 and
        /// added in ascending Rating order.
        /// </summary>
        private static IList<PlayerRatingConfig> GetPlayerRatingsConfig()
        {
            var config = new List<PlayerRatingConfig>();
            // The Rating 0 entry sets LostSkillsCount 0 at the bottom of the scale.
            var ratingZero = new PlayerRatingConfig
                                 {
                                     Rating = 0,
                                     LostSkillsCount = 0
                                 };

            // ratingTwo holds Rating 250 and ratingThree holds Rating 4000. The threshold is
            // carried by the Rating field, whatever the local is called.
            var ratingTwo = new PlayerRatingConfig
                                {
                                    Rating = 250,
                                    LostSkillsCount = 1
                                };

            var ratingThree = new PlayerRatingConfig
                                  {
                                      Rating = 4000,
                                      LostSkillsCount = 2
                                  };

            config.AddRange(new[] { ratingZero, ratingTwo, ratingThree });

            return config;
        }
    }
}
