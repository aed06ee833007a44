// Stand-in for the VK SDK: the host- and test-facing settings VKManager answers from (who is signed in, their friends).
using System.Collections.Generic;

public static class VKSignIn
{
    /// <summary>
    /// The signed-in user's access token; null (the default) means no one is signed in, so a login fails.
    /// </summary>
    public static string AccessToken;

    /// <summary>
    /// The signed-in user's VK id.
    /// </summary>
    public static long UserId;

    /// <summary>
    /// The user's friends who play the game.
    /// </summary>
    public static List<VKUser> AppFriends = new List<VKUser>();

    /// <summary>
    /// The user's friends who do not play the game.
    /// </summary>
    public static List<VKUser> NotAppFriends = new List<VKUser>();

    /// <summary>
    /// The invitations sent through VKManager.SendInvitation: the user's VK id and the message.
    /// </summary>
    public static List<KeyValuePair<long, string>> SentInvitations = new List<KeyValuePair<long, string>>();
}
