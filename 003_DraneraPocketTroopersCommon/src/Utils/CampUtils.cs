/*
 * Extension that gives the other side: Attacker yields Defender, and any other Camp value yields
 * Attacker.
 */
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class CampUtils
    {
        public static Camp GetOpponentCamp(this Camp source)
        {
            return source == Camp.Attacker ? Camp.Defender : Camp.Attacker;
        }
    }
}
