using System;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Turns a text into an object in the background. Finished is raised on the engine's main
    /// thread; then either Data or Exception is set.
    /// </summary>
    public interface IDeserialization
    {
        event Action<IDeserialization> Finished;

        object Data { get; }

        Exception Exception { get; }

        void Run();
    }
}
