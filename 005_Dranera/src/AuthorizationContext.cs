using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Common.Utils;

/// <summary>
/// Holds one process-wide token. Operations copy it into their header only when they are
/// constructed.
/// </summary>
public class AuthorizationContext {
    public static string AuthToken { get; private set; }

    public static void SetToken(string token) {
        AssertUtils.NotEmpty(token, nameof(token));
        AuthToken = token;
    }

    public static void ResetToken() {
        AuthToken = null;
    }

    /// <summary>
    /// Told when the token expires, so it can sign in again.
    /// </summary>
    public static IAuthorizationListener Listener { get; set; }

    /// <summary>
    /// Drops the token and tells the listener, which signs in again.
    /// </summary>
    public static void TokenHasExpired() {
        ResetToken();
        if (Listener != null) {
            Listener.OnTokenExpired();
        }
    }
}
