/*
 * Stateless combat formulas: hit chance from distance and accuracy, crit chance from hit chance,
 * and damage multipliers from attack against defense, crit excess and accuracy. Stat effects
 * compound as (1 + 0.01 * factor) raised to the stat.
 */
using System;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics
{
    public static class SimulationCalculator
    {
        public static int CalculateHitChance(int distanceToTarget,
                                             int soldierAccuracy,
                                             int shotHitChance,
                                             double critMultiplier,
                                             double distanceFactor,
                                             double accuracyFactor)
        {
            if (critMultiplier > 1.0)
            {
                // Example: shot chance 80, distance factor 0.05, distance 2, accuracy factor 1 and
                // accuracy 0 give 80 * 0.9 * 1 = 72. A high accuracy can push the result past 100.
                return (int)Math.Round(shotHitChance * (1.0 - distanceFactor * distanceToTarget) * Math.Pow(1.0 + 0.01 * accuracyFactor, soldierAccuracy));
            }
            
            return 100;
        }

        public static int CalculateCritChance(int calculatedHitChance,
                                              int critChanceBase,
                                              double critMultiplier)
        {
            if (critMultiplier > 1.0)
            {
                // The int cast makes the sign 0 for hit chances 0 to 99, so crit equals
                // critChanceBase. At 100 the bracket is also 0. Above 100, the excess turns into
                // crit: hit 150, base 10 and multiplier 2 give 10 * 6.5 = 65.
                var result = critChanceBase * (1.0 + Math.Sign((int)(calculatedHitChance * 0.01)) * (calculatedHitChance * 0.01 + (calculatedHitChance * 0.01 - 1.0) / ((critMultiplier - 1.0) * critChanceBase * 0.01) - 1.0));
                return (int)Math.Round(result);
            }

            return 0;
        }

        public static double CalculateDamageFactorOnAttackDefence(int soldierAttack,
                                                                  int targetDefense,
                                                                  double attackFactor,
                                                                  double defenseFactor)
        {
            return Math.Pow(1.0 + 0.01 * attackFactor, soldierAttack) /
                   Math.Pow(1.0 + 0.01 * defenseFactor, targetDefense);
        }

        public static double CalculateDamageFactorOnCrit(int calculatedCritChance,
                                                         int critChanceLimit,
                                                         double critMultiplier)
        {
            AssertUtils.IsValidArg(critMultiplier > 1.0, "critMultiplier");
            // Integer division makes the factor exactly 1 below critChanceLimit, and a zero limit
            // throws DivideByZeroException. Example: crit 65, limit 50 and multiplier 2 give 1 +
            // 0.15 / 1.5 = 1.1.
            return 1.0 + Math.Sign(calculatedCritChance/critChanceLimit)*0.01*(calculatedCritChance - critChanceLimit)/
                         (critChanceLimit*0.01 + 1.0/(critMultiplier - 1.0));
        }

        public static double CalculateDamageFactorOnAccuracy(int soldierAccuracy, double accuracyFactor)
        {
            return Math.Pow(1.0 + 0.01*accuracyFactor, soldierAccuracy);
        }
    }
}
