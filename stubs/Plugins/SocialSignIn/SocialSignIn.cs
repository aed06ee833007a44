// Stand-in for the sign-in SDKs of Facebook, Game Center and Google Play, one instance each: a login hands back the account the host or a test signs in here, with its friends who play the game; groups are joined for it.
using System;
using System.Collections.Generic;

public class SocialSignIn
{
    public static readonly SocialSignIn Facebook = new SocialSignIn();

    public static readonly SocialSignIn GameCenter = new SocialSignIn();

    public static readonly SocialSignIn GooglePlay = new SocialSignIn();

    /// <summary>
    /// The signed-in account's access token; null (the default) means no one is signed in, so a login fails.
    /// </summary>
    public string AccessToken;

    /// <summary>
    /// The signed-in account's id.
    /// </summary>
    public string UserId;

    /// <summary>
    /// The ids of the account's friends who play the game.
    /// </summary>
    public List<string> AppFriends = new List<string>();

    /// <summary>
    /// The ids of the groups the account has joined through the game.
    /// </summary>
    public List<string> JoinedGroups = new List<string>();

    /// <summary>
    /// True from a login that succeeded until LogOut.
    /// </summary>
    public bool IsLoggedIn { get; private set; }

    /// <summary>
    /// Hands the signed-in account's id and token to succeeded, or to failed what went wrong when no one is signed in.
    /// </summary>
    public void LogIn(Action<string, string> succeeded, Action<string> failed)
    {
        IsLoggedIn = AccessToken != null;
        if (IsLoggedIn)
        {
            succeeded(UserId, AccessToken);
        }
        else
        {
            failed("No user is signed in.");
        }
    }

    public void LogOut()
    {
        IsLoggedIn = false;
    }

    public void JoinGroup(string groupId)
    {
        JoinedGroups.Add(groupId);
    }
}
