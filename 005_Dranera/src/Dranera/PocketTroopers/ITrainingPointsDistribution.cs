/*
 * Exposes a points budget and the points used, with a Changed event. It also has per-BaseParameter
 * queries and two conversions from a target value or an increment to point counts.
 */
using System;

using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ITrainingPointsDistribution
    {
        event Action Changed;

        int MaxTrainingPointsAvailable { get; }

        int TrainingPointsUsed { get; }

        bool CanInreaseParameter(BaseParameter parameter);

        int GetTrainPointsUsedForParameter(BaseParameter parameter);

        int GetParameterIncreaseValue(BaseParameter parameter);

        int GetTrainPointsForIncreseToValue(int value);

        int GetTrainPointsForIncreaseByValue(int value);
    }
}
