/*
 * Pairs a soldier class with its experience reward factor. ToString prints only the class, so a
 * list of these shows as class names.
 */
using System.Xml.Serialization;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    public class SoldierClassConfig
    {
        public SoldierClass Class { get; set; }

        public double ExperienceRewardFactor { get; set; }

        public override string ToString()
        {
            return Class.ToString();
        }
    }
}
