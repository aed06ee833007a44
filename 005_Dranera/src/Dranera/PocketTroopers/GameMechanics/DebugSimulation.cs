/*
 * Holds a static seed value that any code can read or set.
 */
namespace Dranera.PocketTroopers.GameMechanics
{
    public class DebugSimulation
    {
        public static int LastSeed { get; set; }
    }
}
