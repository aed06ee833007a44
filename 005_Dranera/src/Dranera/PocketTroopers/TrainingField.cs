/*
 * Keeps the rookies available for hiring and the training field timer, and turns player actions
 * into requests through the recruitment component. InitializeTrainingField replaces both rookies
 * and timer from server data and raises NewRookiesArrived. It runs on first setup and again after
 * every generate or synchronize response. A completed timer sends a synchronize request, while
 * paid generation deducts the configured Paid cost locally before asking for new rookies. A
 * successful hire applies the returned resources, adds the soldier to the army, logs analytics,
 * removes the rookie and raises SoldierCreationSucceeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Unity.Scheduler;

using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers
{
    public sealed class TrainingField : IRunnable
    {
        private readonly IRecruitmentFieldComponent recruitmentComponent;
        private readonly ISoldierConfiguration soldierConfiguration;
        private readonly IHasResources resources;
        private readonly Army army;
        
        private List<Rookie> rookies;
        private TrainingFieldTimer trainingFieldTimer;
        /// <summary>
        /// Stays -1 until a hire succeeds. The success callback of RecruitTrooper sets it just
        /// before CreateSoldier_Succeeded reads it.
        /// </summary>
        private int selectedRookieIndex = -1;

        public TrainingField(IHasResources resources, Army army, IRecruitmentFieldComponent recruitmentComponent, ISoldierConfiguration configuration)
        {
            this.resources = resources;
            this.army = army;
            this.recruitmentComponent = recruitmentComponent;

            this.soldierConfiguration = configuration;
        }

        public event Action<Soldier> SoldierCreationSucceeded;

        public event Action NewRookiesArrived;

        public ITimerInfo TimerInfo
        {
            get
            {
                return this.trainingFieldTimer;
            }
        }

        public bool ReadyToComplete
        {
            get
            {
                // Returns false before initialization, when no timer exists yet, instead of
                // throwing.
                return this.Timer != null && this.Timer.ReadyToComplete;
            }
        }

        /// <summary>
        /// Unlike ReadyToComplete, this property and TimeRemaining have no null guard, so
        /// InitializeTrainingField must run first.
        /// </summary>
        public float Progress
        {
            get
            {
                return this.Timer.Progress;
            }
        }

        public TimeSpan TimeRemaining
        {
            get
            {
                return this.Timer.TimeRemaining;
            }
        }

        private IRunnable Timer
        {
            get
            {
                return this.trainingFieldTimer;
            }
        }

        public void Complete()
        {
            this.Timer.Complete();
        }

        public void InitializeTrainingField(TrainingFieldData data)
        {
            AssertUtils.NotNull(data, "data");

            // The rookies are copied into a new list, so removals after a hire affect only this
            // list.
            this.rookies = new List<Rookie>(data.Rookies);
            // Each call builds a new timer and attaches its completion handler, so the replacement
            // timer also triggers synchronization.
            this.trainingFieldTimer = new TrainingFieldTimer(data.Timer);
            this.trainingFieldTimer.ProcessCompleted += this.TrainingFieldTimer_ProcessCompleted;

            this.OnNewRookiesArrived();
        }

        /// <summary>
        /// Builds one template per rookie in list order. The army's free training resets and the
        /// day's cash income are passed to the configuration, which prices each rookie from them.
        /// </summary>
        public List<SoldierCreationData> GetSoldierTemplates()
        {
            var templates = new List<SoldierCreationData>();

            foreach (var item in this.rookies)
            {
                // Day income is rounded to an int with Math.Round's default to-even rule: 1234.6
                // gives 1235 and 2.5 gives 2.
                var template = this.soldierConfiguration.GetSoldierCreationData(item, this.army.FreeTrainingResetsCount, (int)Math.Round(GameContext.Game.Player.StrongBox.DayIncomeCash));
                template.Genome = item.InitialProfile.Genome;
                // The template Id is the rookie's Index, the value RecruitTrooper expects and the
                // hire handler matches against.
                template.Id = item.Index;
                template.FullName = item.InitialProfile.FullName;
                template.Class = item.InitialProfile.Class;
                template.IsVeteran = item.IsVeteran;

                templates.Add(template);
            }

            return templates;
        }

        /// <summary>
        /// The selected index is remembered because the success handler needs it to find the hired
        /// rookie. Each request restores its own index before the handler runs.
        /// </summary>
        public void RecruitTrooper(int rookieIndex)
        {
            var createSoldier = this.recruitmentComponent.RecruitSoldier(rookieIndex);
            // The lambda captures this call's rookieIndex, so overlapping requests each write
            // their own index before the shared handler reads it.
            createSoldier.Succeeded += e =>
            {
                this.selectedRookieIndex = rookieIndex;
                this.CreateSoldier_Succeeded(e);
            };
            createSoldier.Send();
        }

        public void GenerateRookies()
        {
            var cost = this.GetGenerateRookiesCost();
            // Subtracting from Money.Zero negates the cost, so this call removes it from the
            // player's money. RefreshRookies_Succeeded later overwrites resources with the
            // server's values.
            this.resources.AddMoney(Money.Zero - cost);

            this.LogRookiesRefresh(cost);

            var request = this.recruitmentComponent.GenerateRookies(RookiesGenerationType.Paid);
            request.Succeeded += this.RefreshRookies_Succeeded;
            request.Send();
        }

        private void SendSynchroinizeRookiesRequest()
        {
            var request = this.recruitmentComponent.SynchronizeRookies();
            request.Succeeded += this.RefreshRookies_Succeeded;
            request.Send();
        }

        private Money GetGenerateRookiesCost()
        {
            var provider = new GameConfigProvider();
            var field = provider.RecruitingFieldConfig;
            // First throws InvalidOperationException if the configuration has no entry for the
            // Paid generation type.
            return field.RookiesGenerationCosts.First(c => c.GenerationType == RookiesGenerationType.Paid).Cost;
        }

        private void LogRookiesRefresh(Money cost)
        {
            AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.RescanRecruits, cost.Real);
            AnalyticLogger.LogRecruitRefresh();
        }

        private void TrainingFieldTimer_ProcessCompleted(Runnable sender)
        {
            this.SendSynchroinizeRookiesRequest();
        }

        private void CreateSoldier_Succeeded(SoldierOperationEventArgs e)
        {
            // The price is derived by subtraction, and it must be computed before SetResources
            // overwrites the held money. For example, 500 virtual before the hire and 350 in the
            // response give soldierCost.Virtual 150.
            var soldierCost = this.resources.Money - e.Money;
            this.resources.SetResources(e.Money, e.SkillPoints);

            var soldierData = e.SoldierData;
            this.army.RecruitSoldier(soldierData);
            // If no rookie has the selected index, the analytics below are skipped and the Remove
            // call leaves the list unchanged.
            var rookie = this.rookies.FirstOrDefault(r => r.Index == this.selectedRookieIndex);
            if (rookie != null)
            {
                if (rookie.IsVeteran)
                {
                    // A veteran's price is logged as coins spent, using the Real part of the cost.
                    AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.Veterans, soldierCost.Real);
                }
                else
                {
                    var provider = new GameConfigProvider();
                    int incomeCash = (int)Math.Round(GameContext.Game.Player.StrongBox.DayIncomeCash);

                    // A regular rookie's cash cost is converted to a gold equivalent at the
                    // current day income before logging.
                    int gold = provider.GetResourcePrice(PlayerResourceType.Cash, soldierCost.Virtual, incomeCash).Real;
                    AnalyticLogger.LogCashSpent(
                        AnalyticLogger.CashSpentReason.Recruit,
                        soldierCost.Virtual,
                        gold);
                }
            }

            this.rookies.Remove(rookie);

            // The soldier is read back from the army after RecruitSoldier, so the event carries
            // the army's instance.
            var soldier = this.army.GetSoldier(soldierData.Id);
            this.OnSoldierCreationSucceeded(soldier);

            // The army's soldier count at this point already includes the new hire.
            AnalyticLogger.LogTrooperPurchase(this.army.Soldiers.Length);
        }

        private void RefreshRookies_Succeeded(RecruitmentFieldEventArgs e)
        {
            // Resources are applied before reinitialization, so NewRookiesArrived handlers see the
            // updated money.
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.InitializeTrainingField(e.TrainingFieldData);
        }

        private void OnSoldierCreationSucceeded(Soldier soldier)
        {
            var handler = this.SoldierCreationSucceeded;
            if (handler != null)
            {
                handler(soldier);
            }
        }

        private void OnNewRookiesArrived()
        {
            var handler = this.NewRookiesArrived;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
