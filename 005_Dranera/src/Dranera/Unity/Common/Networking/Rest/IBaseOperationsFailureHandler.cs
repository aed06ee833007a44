namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Handles the failures that operations report; a game adds the failures it knows about.
    /// </summary>
    public interface IBaseOperationsFailureHandler
    {
    }
}
