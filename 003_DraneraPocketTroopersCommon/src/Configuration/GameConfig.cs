/*
 * Holds game-wide tuning numbers and turns a soldier's health points into a health value along an
 * exponential curve.
 */
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class GameConfig
    {
        public int SkillPointsToBuySkill { get; set; }

        public int BattleReportsLimit { get; set; }

        // health points calculations
        public int HealthBaseValue { get; set; }

        public double HealthFactor { get; set; }

        public int TrainingSpeedUpFactor { get; set; }

        public int SteroidTrainingDurationFactor { get; set; }

        public AttackSkillConfig AttackSkillConfig { get; set; }

        public DateTime ProjectLaunchDate { get; set; }

        /// <summary>
        /// Compounds HealthFactor percent per point: base × (1 + factor/100)^points, then rounds to
        /// the nearest integer. For example, base 100, factor 10 and 2 points give 100 × 1.21 =
        /// 121, and 0 points give the base.
        /// </summary>
        public int GetHealthValue(int healthPoints)
        {
            return (int)Math.Round(this.HealthBaseValue * Math.Pow(1 + 0.01 * this.HealthFactor, healthPoints));
        }
    }
}
