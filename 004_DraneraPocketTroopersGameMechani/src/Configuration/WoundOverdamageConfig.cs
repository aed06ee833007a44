/*
 * Gives the weight multiplier for a wound when overdamage falls between OverdamageMin and
 * OverdamageMax.
 */
using System.Xml.Serialization;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    public class WoundOverdamageConfig
    {
        public double OverdamageMin { get; set; }
        public double OverdamageMax { get; set; }
        public double WeightMultiplier { get; set; }
    }
}
