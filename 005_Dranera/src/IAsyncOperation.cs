using Dranera.Unity.Common.Networking;

/// <summary>
/// An operation whose failure is reported as a ResponseErrorEventArgs.
/// </summary>
public interface IAsyncOperation<TSucceededArgs> : IAsyncOperation<TSucceededArgs, ResponseErrorEventArgs>
{
}
