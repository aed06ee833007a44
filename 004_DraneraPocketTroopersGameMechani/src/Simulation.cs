/*
 * Runs one battle over the data in battleInfo and returns a log of it. Simulate first builds an
 * Arena with one army per squad, giving each soldier its default actions, its unlost skills and an
 * optional air strike. It then runs mission and battle start phases, and a capped number of rounds
 * until the arena reports the battle over. Each round orders living soldiers by initiative and
 * runs their passive and active actions by phase. Every executed action is logged into
 * simulationInfo, and experience events queued during an action are drained right after it.
 * EndBattle writes results back into battleInfo's squads and soldiers.
 */
namespace Dranera.PocketTroopers.GameMechanics {
    using System.Collections.Generic;
    using System.Linq;
    using Actions;
    using Common;
    using Common.Simulation;
    using Common.Utils;
    using Configuration;
    using Configuration.ActionConfigs;
    using Skills;

    /// <summary>
    /// Simulation of Pocket Troopers battle between two armies.
    /// </summary>
    public class Simulation {
        /// <summary>
        /// Serves as input and output: EndBattle overwrites results and adds stats on its squad and
        /// soldier infos.
        /// </summary>
        private readonly BattleInfo battleInfo;
        private readonly ISimulationConfigProvider configProvider;

        /// <summary>
        /// Rebuilt by InitBattle on each Simulate call; every phase method reads it, so it must be
        /// set before any of them runs.
        /// </summary>
        private Arena arena;
        private SimulationInfo simulationInfo;
        /// <summary>
        /// Set by StartRound and reused by ExecuteTurnActions, EndRound and EndBattle, so all
        /// phases of a round act on the same snapshot and order.
        /// </summary>
        private IEnumerable<Soldier> orderedSoldiers;
        /// <summary>
        /// Filled by Soldier_ExperienceKillsChanged and emptied by ExecuteAction after each action
        /// it executes.
        /// </summary>
        private Queue<SoldierAction> postPhaseActions = new Queue<SoldierAction>();

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="battleInfo">Battle info.</param>
        /// <param name="configProvider">Config provider.</param>
        public Simulation(BattleInfo battleInfo, ISimulationConfigProvider configProvider) {
            AssertUtils.NotNull(battleInfo, "simulationData");
            AssertUtils.NotNull(configProvider, "configProvider");

            this.battleInfo = battleInfo;
            this.configProvider = configProvider;
        }

        /// <summary>
        /// Simulate battle.
        /// </summary>
        /// <param name="randomService">Random service. Fixed random is an option.</param>
        public SimulationInfo Simulate(IRandomService randomService) {
            AssertUtils.NotNull(randomService, "randomService");

            // The arena must exist before the log is created and before any phase runs, since
            // every phase reads soldiers from it.
            this.InitBattle(randomService);
            // The log stores the seed of the random service next to the battle info.
            this.simulationInfo = new SimulationInfo(randomService.Seed, battleInfo);
            // Mission start actions run only for the first wave; later waves go straight to battle
            // start.
            if (battleInfo.WaveIndex == 0) {
                this.StartMission();
            }

            this.StartBattle();
            // If the cap is reached with two armies still alive, Winner stays null and EndBattle
            // records a Draw for every squad.
            for (var i = 0; i < Constants.SimulationRoundsMax; i++) {
                this.StartRound();
                this.ExecuteTurnActions();
                this.EndRound();
                // Checked only after a whole round, so a round is always finished even if one side
                // is wiped out partway through it.
                if (this.arena.IsEndOfBattle) {
                    break;
                }
            }

            this.EndBattle(randomService);

            return this.simulationInfo;
        }

        #region Private Methods
        private void StartMission() {
            var soldiers = arena.GetAliveSoldiers();
            foreach (var soldier in soldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.StartMission);
                this.TryExecuteActiveRandomAction(soldier, ActionPhase.StartMission);
            }
        }

        private void StartBattle() {
            var soldiers = arena.GetAliveSoldiers();
            foreach (var soldier in soldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.StartBattle);
                this.TryExecuteActiveRandomAction(soldier, ActionPhase.StartBattle);
            }
        }

        private void StartRound() {
            // A round marker entry in the log, with identity -1 in the attacker camp and no
            // payload.
            this.simulationInfo.AddActionLog(new ActionLog(new SoldierIdentity(-1, Camp.Attacker), ActionName.StartRound, null));
            // Initiative is refreshed and sorted in descending order. The list holds soldiers
            // alive at round start, so a soldier killed mid-round stays in it.
            // TryExecuteActiveRandomAction skips such soldiers, but passive actions still rely on
            // their own IsAvailable check.
            this.orderedSoldiers = this.arena.OrderSoldiersByUpdatedInitiative();
            foreach (var soldier in this.orderedSoldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.StartRound);
            }
        }

        private void ExecuteTurnActions() {
            foreach (var soldier in orderedSoldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.StartTurn);
                // An action of phase TurnBoth uses both turn slots, so the second slot is skipped.
                // If the first slot gives nothing or a one-slot action, the soldier tries a
                // TurnSecond action too.
                var activeRandomAction = this.TryExecuteActiveRandomAction(soldier, ActionPhase.TurnFirst);
                if ((activeRandomAction == null) || (activeRandomAction.Phase != ActionPhase.TurnBoth)) {
                    this.TryExecuteActiveRandomAction(soldier, ActionPhase.TurnSecond);
                }

                this.ExecutePassiveActions(soldier, ActionPhase.EndTurn);
            }
        }

        private void EndRound() {
            foreach (var soldier in orderedSoldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.EndRound);
            }
        }

        private void EndBattle(IRandomService randomService) {
            foreach (var soldier in this.orderedSoldiers) {
                this.ExecutePassiveActions(soldier, ActionPhase.EndBattle);
            }

            // Arena.Winner is non-null only when exactly one army still has living soldiers. If
            // both sides die, it is null, and the result is a Draw.
            var winner = this.arena.Winner != null ? (Camp?)this.arena.Winner.Camp : null;
            foreach (var squadInfo in this.battleInfo.Squads) {
                if (winner == null) {
                    squadInfo.BattleResult = BattleResult.Draw;
                } else {
                    squadInfo.BattleResult = squadInfo.Camp == winner.GetValueOrDefault() && winner != null ? BattleResult.Win : BattleResult.Lost;
                }

                // Every squad got an army in InitBattle, so the lookup finds one for each squad
                // camp.
                var army = this.arena.GetArmy(squadInfo.Camp);
                squadInfo.MoneyEarned = army.MoneyEarned;
                foreach (var soldierInfo in squadInfo.Soldiers) {
                    // Soldiers were built with soldierInfo.Identity, so each info matches its
                    // soldier here; First throws if none does.
                    var soldier = army.Soldiers.First(item => item.Id == soldierInfo.Identity);
                    soldierInfo.MaxHealth = soldier.MaxHealth;
                    soldierInfo.Health = soldier.Health;
                    soldierInfo.IsDead = soldier.IsDead;
                    // Only attacker soldiers that are not friend soldiers get battle stats. Health
                    // fields above are overwritten for all soldiers, while kills and experience
                    // here add to earlier totals.
                    if (NeedUpdateBattleStats(soldierInfo)) {
                        soldierInfo.FatalWound = soldier.FatalWound;
                        soldierInfo.KillsCount += soldier.KillsMade;
                        soldierInfo.Experience += soldier.ExperienceGained;
                        if (soldierInfo.IsDead) {
                            // Dead tracked soldiers lose skills, and the count depends on the
                            // army's rating. Survivors instead gain ExperienceAlive through an
                            // action that is executed and logged.
                            this.LostSkills(randomService, soldierInfo, army.GameRating);
                        } else {
                            this.ExecuteAction(new ExperienceChangedAction(soldier, soldier.ExperienceAlive));
                        }
                    }
                }
            }
        }

        private void InitBattle(IRandomService randomService) {
            this.arena = new Arena(this.battleInfo.ArenaWidth, this.battleInfo.ArenaDepth, randomService);
            foreach (var squadInfo in this.battleInfo.Squads) {
                // AddArmy throws if two squads share a camp, so each camp maps to one army.
                var army = new Army(squadInfo.Camp, squadInfo.GameRating);
                this.arena.AddArmy(army);
                this.CreateArmySoldiers(army, squadInfo.Soldiers);
                this.CreateArmyActions(army, squadInfo);
            }
        }

        private void CreateArmyActions(Army army, SquadInfo squadInfo) {
            // The air strike is owned by the first soldier of the army; an army with no soldiers
            // or no strike data gets none.
            var soldier = army.Soldiers.FirstOrDefault();
            if ((soldier != null) && squadInfo.AirStrike != null) {
                var config = (AttackActionConfig)this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.AirStrike, 1));
                config.AttackConfig.AdditionalDamageArea = squadInfo.AirStrike.DamageArea;
                // Setting min and max damage to the squad's value makes the strike damage fixed.
                config.AttackConfig.MinDmg = squadInfo.AirStrike.Damage;
                config.AttackConfig.MaxDmg = squadInfo.AirStrike.Damage;
                var action = new AirStrikeAction(soldier, squadInfo.AirStrike.Target, config, this.configProvider.GetSimulationFactorsConfig());
                soldier.AddAction(action);
            }
        }

        private void CreateArmySoldiers(Army army, IEnumerable<SoldierInfo> squadSoldiers) {
            foreach (var soldierInfo in squadSoldiers) {
                // Soldiers must enter the battle alive; any dead info stops the whole simulation
                // before it starts.
                if (soldierInfo.IsDead) {
                    throw new System.InvalidOperationException("Can't create a soldier for the simulation. The source soldier is dead.");
                }

                var soldier = this.CreateSoldier(soldierInfo);
                army.AddSoldier(soldier);
                // The arena only accepts soldiers already in a registered army, so AddSoldier must
                // come first.
                this.arena.PutSoldierAtPosition(soldier, soldierInfo.StartPosition);
                if (NeedUpdateBattleStats(soldierInfo)) {
                    // Only stat-tracked soldiers report experience and kill changes, which become
                    // queued ExperienceChangedActions.
                    soldier.ExperienceKillsChanged += this.Soldier_ExperienceKillsChanged;
                }
            }
        }

        private static bool NeedUpdateBattleStats(SoldierInfo soldierInfo) {
            return soldierInfo.Identity.Camp == Camp.Attacker && !soldierInfo.IsFriendSoldier;
        }

        private Soldier CreateSoldier(SoldierInfo soldierInfo) {
            var soldierParameters = new SoldierParameters {
                                                              Accuracy = soldierInfo.Accuracy, 
                                                              Attack = soldierInfo.Attack, 
                                                              Defense = soldierInfo.Defense, 
                                                              Speed = soldierInfo.Speed, 
                                                              Health = soldierInfo.Health, 
                                                              MaxHealth = soldierInfo.MaxHealth
                                                          };

            var config = this.configProvider.GetSimulationConfiguration();
            var soldier = new Soldier(soldierInfo.Identity, soldierInfo.Class, soldierInfo.StartLevel, soldierParameters, config) { DefaultTarget = soldierInfo.DefaultTarget };
            this.InitDefaultSolderActions(soldier);
            // Skills flagged lost, for example by LostSkills in an earlier battle, are not
            // applied.
            this.ApplySoldierSkills(soldier, soldierInfo.Skills.Where(item => !item.IsLost));
            // A soldier can start with a weapon already revealed; WeaponName.None means no weapon
            // is revealed at the start.
            if (soldierInfo.StartWeapon != WeaponName.None) {
                soldier.RevealWeapon(soldierInfo.StartWeapon);
            }

            return soldier;
        }

        private SoldierAction TryExecuteActiveRandomAction(Soldier soldier, ActionPhase phase) {
            // Dead or deafened soldiers take no active action this phase, and null is returned so
            // ExecuteTurnActions still tries the second slot.
            if (soldier.IsDead || soldier.IsDeafened) {
                return null;
            }

            // The target is chosen before the action is picked, so the action works on the current
            // battlefield state.
            soldier.SelectTarget();
            var activeRandomAction = soldier.GetActiveRandomAction(phase);
            if (activeRandomAction != null) {
                this.ExecuteAction(activeRandomAction);
            }

            return activeRandomAction;
        }

        private void ExecutePassiveActions(Soldier soldier, ActionPhase phase) {
            var passiveActions = soldier.GetAvailablePassiveActions(phase);

            foreach (var passiveAction in passiveActions) {
                // Availability is checked per action at run time, since earlier actions in the
                // same loop can change it.
                if (passiveAction.IsAvailable()) {
                    this.ExecuteAction(passiveAction);
                }
            }
        }

        private void ExecuteAction(SoldierAction soldierAction) {
            // The action's own log entry is added first, so queued experience changes it caused
            // appear right after it.
            this.simulationInfo.AddActionLog(soldierAction.Execute());
            // Runs until the queue is empty, so actions that raise further experience events are
            // also drained and logged.
            while (postPhaseActions.Count > 0) {
                var postPhaseAction = postPhaseActions.Dequeue();
                if (postPhaseAction.IsAvailable()) {
                    this.simulationInfo.AddActionLog(postPhaseAction.Execute());
                }
            }
        }

        private void InitDefaultSolderActions(Soldier soldier) {
            // All default actions use the level 1 config for their action name.
            SoldierAction action = new MoveAction(soldier, (MoveActionConfig)this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.Move, 1)));
            soldier.AddAction(action);
            action = new BareHandAttackAction(soldier, (AttackActionConfig)this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.BareHandsAttack, 1)), this.configProvider.GetSimulationFactorsConfig());
            soldier.AddAction(action);
            action = new WeaponReloadAction(soldier, (WeaponReloadActionConfig)this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.WeaponReload, 1)));
            soldier.AddAction(action);
            action = new WeaponChangeAction(soldier, this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.WeaponChange, 1)));
            soldier.AddAction(action);
            action = new WeaponRevealAction(soldier, this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.WeaponReveal, 1)));
            soldier.AddAction(action);
            action = new WeaponHideAction(soldier, this.configProvider.GetActionConfiguration(new ActionConfigKey(ActionName.WeaponHide, 1)));
            soldier.AddAction(action);
        }

        private void ApplySoldierSkills(Soldier soldier, IEnumerable<SkillInfo> skills) {
            var skillFactory = new SkillFactory(this.configProvider);
            foreach (var skillInfo in skills) {
                var skill = skillFactory.GetSkill(skillInfo);
                skill.Apply(soldier);
            }
        }

        private void LostSkills(IRandomService randomService, SoldierInfo soldierInfo, int rating) {
            var config = this.configProvider.GetSimulationConfiguration();
            var count = config.GetLostSkillsCount(rating, randomService);
            // The arena acts as the random service, so skill choice draws from the same random
            // source as the battle.
            foreach (var skillToLost in soldierInfo.Skills.SelectRandom(this.arena, count)) {
                skillToLost.IsLost = true;
            }
        }

        private void Soldier_ExperienceKillsChanged(object sender, ExperienceChangedEventArgs e) {
            // Queuing rather than executing lets the action that raised the event finish and log
            // before the experience change runs. The gain is the difference between the new and
            // old values, for example 15 minus 10 gives 5.
            this.postPhaseActions.Enqueue(new ExperienceChangedAction((Soldier)sender, e.NewValue - e.OldValue));
        }
        #endregion
    }
}
