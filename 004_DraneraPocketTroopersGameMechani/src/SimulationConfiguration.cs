/*
 * Answers simulation rule questions from a loaded SimulationConfig. Fatal wounds are chosen in two
 * stages: first by the player's rating and the soldier's level, then by a weighted random pick,
 * where a crit scales each weight by an overdamage band. Lost skills are counted by repeated
 * chance rolls, and kill experience is a level reward times a class factor. Lookups use First and
 * Last, so a missing level, class, rating or overdamage band throws.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Configuration;

namespace Dranera.PocketTroopers.GameMechanics
{
    internal class SimulationConfiguration : ISimulationConfiguration
    {
        private readonly SimulationConfig simulationConfig;

        public SimulationConfiguration(SimulationConfig config)
        {
            simulationConfig = config;
        }

        public double ExperienceAliveFactor
        {
            get { return simulationConfig.SimulationFactors.ExperienceAliveFactor; }
        }

        public WoundName GetFatalWound(double overdamage, bool isCrit, int soldierLevel, int playerRating, IRandomService randomService)
        {
            // A wound applies only when both its rating and level thresholds are met.
            var woundsConfig = simulationConfig.WoundsConfig.Where(
                item =>
                item.PlayerRatingRequired <= playerRating && item.SoldierLevelRequired <= soldierLevel);
            if (woundsConfig.Count() > 0)
            {
                var wound = (WoundConfig) null;

                if (!isCrit)
                {
                    // A non-crit hit draws only from wounds that do not require a crit, weighted
                    // by their plain BaseWeight.
                    wound = woundsConfig.Where(item => !item.IsCritRequired).SelectWeightedRandom(item => item.BaseWeight,
                                                                                                  randomService);
                }
                else
                {
                    // A crit draws only from crit-required wounds. Each one is paired with the
                    // overdamage so its weight can be scaled by the matching band.
                    var selectedWound = woundsConfig.Where(item => item.IsCritRequired).
                        Select(item => new {WoundConfig = item, Overdamage = overdamage}).
                        SelectWeightedRandom(item => GetWoundWeight(item.WoundConfig, item.Overdamage), randomService);

                    wound = selectedWound != null ? selectedWound.WoundConfig : null;
                }
                // An empty crit or non-crit group that applies yields no wound.
                return wound != null ? wound.Name : WoundName.None;
            }

            return WoundName.None;
        }

        public int GetLostSkillsCount(int rating, IRandomService randomService)
        {
            // Takes the last entry in list order whose Rating is at most the given rating, and
            // throws if none qualifies.
            var playerRatingConfig = simulationConfig.PlayerRatingsConfig.Last(item => item.Rating <= rating);

            // Rolls LostSkillsChance once per possible lost skill and counts the successes: with
            // count 3 and chance 40, the result is anywhere from 0 to 3.
            return Enumerable.Repeat(1, playerRatingConfig.LostSkillsCount).Where(
                i => randomService.CheckChanceInPercents(playerRatingConfig.LostSkillsChance)).Sum();
        }

        public int GetExperienceKillReward(int killedSoldierLevel, SoldierClass killedSoldierClass)
        {
            // First throws if no entry matches the killed soldier's level or class.
            var soldierLevelConfig =
                simulationConfig.SoldierLevelsConfig.First(item => item.Level == killedSoldierLevel);
            var soldierClassConfig =
                simulationConfig.SoldierClassesConfig.First(item => item.Class == killedSoldierClass);

            // Level reward times class factor, rounded: 100 × 1.25 gives 125. Math.Round rounds
            // halves to even, so 12.5 gives 12.
            return (int) Math.Round(soldierLevelConfig.ExperienceReward*soldierClassConfig.ExperienceRewardFactor);
        }

        private static int GetWoundWeight(WoundConfig woundConfig, double overdamage)
        {
            // Scaled weight is the rounded product of BaseWeight and the multiplier: base 10 × 1.5
            // gives 15.
            return (int) Math.Round(woundConfig.BaseWeight*GetWeightMultiplier(woundConfig, overdamage));
        }

        private static double GetWeightMultiplier(WoundConfig woundConfig, double overdamage)
        {
            // Bands are half-open, so overdamage equal to a band's OverdamageMax falls into the
            // next band. A value in no band throws.
            var config =
                woundConfig.OverdamageConfig.First(
                    item => overdamage >= item.OverdamageMin && overdamage < item.OverdamageMax);
            return config.WeightMultiplier;
        }
    }
}
