/*
 * Holds the tuning numbers that the combat formulas read: attack, defense, accuracy and distance
 * factors, the crit chance base and limit, and an experience factor for survivors.
 */
using System.Xml.Serialization;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    public class SimulationFactorsConfig
    {
        public double AttackFactor { get; set; }
        public double DefenseFactor { get; set; }
        public double AccuracyFactor { get; set; }
        public double DistanceFactor { get; set; }
        public int CritChanceBase { get; set; }
        public int CritChanceLimit { get; set; }
        public double ExperienceAliveFactor { get; set; }
    }
}
