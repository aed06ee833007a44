/*
 * Exposes read-only soldier values: a grade, seven integer properties, and GetParameterValue for
 * reading a value selected by a BaseParameter key.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ISoldierBasicParametersContainer
    {
        SoldierGrade Grade { get; }

        int Level { get; }

        int Experience { get; }

        int Accuracy { get; }

        int Attack { get; }

        int Defense { get; }

        int HealthPoints { get; }

        int NextTrainingNumber { get; }

        int GetParameterValue(BaseParameter parameter);
    }
}
