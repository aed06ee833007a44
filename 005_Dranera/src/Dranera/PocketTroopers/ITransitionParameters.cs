/*
 * Exposes a float Duration and a mapping from normalized time to a float value.
 */
namespace Dranera.PocketTroopers
{
    public interface ITransitionParameters
    {
        float Duration { get; }

        float EvaluateTransitionNormValue(float normTransitionTime);
    }
}
