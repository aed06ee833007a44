using System;

/// <summary>
/// What the game does when an operation fails for a reason of its own kind: a refused token signs
/// the player in again; a newer client version and an unknown server error are raised for the
/// connection issue notifications.
/// </summary>
public class OperationsFailureHandler : IPocketTroopsOperationsFailureHandler, IConnectionIssuesProcessor
{
    /// <summary>
    /// Lost connections are handled by the rest client's own handler (RestClinetFailureHandler),
    /// so this is not raised here.
    /// </summary>
    public event Action ConnectionLost;

    public event Action NewClientVersionAvailable;

    public event Action InternalServerError;

    public void HandleNewClientVersionIsAvailable()
    {
        Logger.LogWarning("A new client version is available.", LogTag.NETWORKING);
        Raise(NewClientVersionAvailable);
    }

    public void HandleUnauthorizedError()
    {
        Logger.LogWarning("The session token was refused.", LogTag.NETWORKING);
        AuthorizationContext.TokenHasExpired();
    }

    public void HandleUnkownApiError()
    {
        Logger.LogError("The server answered with an error nobody handles.", LogTag.NETWORKING);
        Raise(InternalServerError);
    }

    /// <summary>
    /// Nothing waits here to be sent again: a request that got no answer is resent by the rest
    /// client's own handler, and ConnectionLost, after which this is called, is not raised.
    /// </summary>
    public void ResendRequest()
    {
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
