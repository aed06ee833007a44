using UnityEngine;

/// <summary>
/// When the game comes back from the background (the "cradle"), the session token is dropped so
/// the next request signs in again; a purchase clears ResetTokenAfterCradle while the store has the
/// game in the background.
/// </summary>
public class CradleController : PersistentGenericSingleton<CradleController>
{
    private bool resetTokenAfterCradle = true;

    public bool ResetTokenAfterCradle
    {
        get { return resetTokenAfterCradle; }
        set { resetTokenAfterCradle = value; }
    }

    protected void OnApplicationPause(bool isPaused)
    {
        if (!isPaused && resetTokenAfterCradle)
        {
            AuthorizationContext.ResetToken();
        }
    }
}
