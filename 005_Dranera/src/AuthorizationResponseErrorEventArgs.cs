using Dranera.Unity.Common.Networking;

/// <summary>
/// A refused login or registration, with the reason the server gave.
/// </summary>
public class AuthorizationResponseErrorEventArgs : ResponseErrorEventArgs
{
    public AuthorizationResponseErrorEventArgs(ResponseErrorType errorType, AuthorizationFailureReason failureReason, string message)
        : base(errorType, message)
    {
        FailureReason = failureReason;
    }

    public AuthorizationFailureReason FailureReason { get; private set; }
}
