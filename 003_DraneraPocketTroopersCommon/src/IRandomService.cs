/*
 * Contract for a seeded random source that gives int and double ranges and chance checks, with the
 * chance given as a double or as an integer percent.
 */
namespace Dranera.PocketTroopers.Common
{
    public interface IRandomService
    {
        int Seed { get; }

        int Range(int minValue, int maxValue);

        double Range(double minValue, double maxValue);

        bool CheckChance(double chance);

        bool CheckChanceInPercents(int chance);
    }
}
