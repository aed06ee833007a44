/*
 * Declares lookups keyed by an integer training number, except GetMaxTrainingNumber, which takes a
 * soldier level instead.
 */
using System;

namespace Dranera.PocketTroopers
{
    public interface ITrainingConfiguration
    {
        Price GetTrainingPrice(int trainingNumber);

        TimeSpan GetTrainingTimeBase(int trainingNumber);

        int GetTrainingPointAvailable(int trainingNumber);

        int GetMaxTrainingNumber(int soldierLevel);

        Price GetTrainingResetPrice(int trainingNumber);
    }
}
