namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Decides what happens to an operation whose request got no answer. The rest client looks for
    /// it as a component on its own GameObject.
    /// </summary>
    public interface IRestClientFailureHandler
    {
        void HandleLostConnection(IBaseOperation operation);
    }
}
