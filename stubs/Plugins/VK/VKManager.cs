// Stand-in for the VK SDK: login, friends, group checks and joins, answered at once from VKSignIn with the events the SDK raises.
using System;
using System.Collections.Generic;
using UnityEngine;

public class VKManager : MonoBehaviour
{
    private const string SessionTokenKey = "VKSession.AccessToken";
    private const string SessionUserIdKey = "VKSession.UserId";

    private VKAccessToken token;

    public event Action<VKAccessToken> LoginSucceed;

    public event Action<VKFriendsResponse> AppFriendsReceived;

    public event Action<VKFriendsResponse> NotAppFriendsReceived;

    public event Action<VKGroupMemberEventArgs> GroupMemberChecked;

    public event Action<int> GroupJoined;

    public event Action<VKErrorEventArgs> ErrorOccurred;

    public bool IsLoggedIn
    {
        get { return token != null; }
    }

    /// <summary>
    /// Like the SDK, the manager outlives scene loads and a login's session is kept on the device
    /// (in PlayerPrefs) until Logout, so a new run of the app starts logged in.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        var sessionToken = PlayerPrefs.GetString(SessionTokenKey, string.Empty);
        if (sessionToken.Length > 0)
        {
            token = new VKAccessToken { AccessToken = sessionToken, UserId = long.Parse(PlayerPrefs.GetString(SessionUserIdKey)) };
        }
    }

    /// <summary>
    /// Receives the token of the user signed in by VKSignIn, or reports AccessTokenReceiveFailed when no one is.
    /// </summary>
    public void Login()
    {
        if (VKSignIn.AccessToken == null)
        {
            OnErrorOccurred(VKErrorType.AccessTokenReceiveFailed, "No VK user is signed in.");
            return;
        }

        HandleVkAccessTokenReceived(new VKAccessToken { AccessToken = VKSignIn.AccessToken, UserId = VKSignIn.UserId });
    }

    public void Logout()
    {
        token = null;
        PlayerPrefs.SetString(SessionTokenKey, string.Empty);
    }

    public void RequestAppFriends()
    {
        if (CheckLoggedIn() && AppFriendsReceived != null)
        {
            AppFriendsReceived(new VKFriendsResponse { VKUsers = new List<VKUser>(VKSignIn.AppFriends) });
        }
    }

    public void RequestNotAppFriends()
    {
        if (CheckLoggedIn() && NotAppFriendsReceived != null)
        {
            NotAppFriendsReceived(new VKFriendsResponse { VKUsers = new List<VKUser>(VKSignIn.NotAppFriends) });
        }
    }

    public void SendIsGroupMemberRequest(int groupId)
    {
        if (CheckLoggedIn() && GroupMemberChecked != null)
        {
            GroupMemberChecked(new VKGroupMemberEventArgs(groupId));
        }
    }

    /// <summary>
    /// Joins the signed-in user to the group.
    /// </summary>
    public void JoinGroup(int groupId)
    {
        if (CheckLoggedIn() && GroupJoined != null)
        {
            GroupJoined(groupId);
        }
    }

    /// <summary>
    /// Sends the user an invitation to the game; the stand-in records it in VKSignIn.SentInvitations.
    /// </summary>
    public void SendInvitation(long userId, string message)
    {
        if (CheckLoggedIn())
        {
            VKSignIn.SentInvitations.Add(new KeyValuePair<long, string>(userId, message));
        }
    }

    /// <summary>
    /// The SDK's callback when a token arrives; also reached by SendMessage("HandleVkAccessTokenReceived", token).
    /// </summary>
    private void HandleVkAccessTokenReceived(VKAccessToken accessToken)
    {
        token = accessToken;
        PlayerPrefs.SetString(SessionTokenKey, accessToken.AccessToken);
        PlayerPrefs.SetString(SessionUserIdKey, accessToken.UserId.ToString());
        if (LoginSucceed != null)
        {
            LoginSucceed(accessToken);
        }
    }

    private bool CheckLoggedIn()
    {
        if (!IsLoggedIn)
        {
            OnErrorOccurred(VKErrorType.AccessTokenReceiveFailed, "No VK user is logged in.");
        }

        return IsLoggedIn;
    }

    private void OnErrorOccurred(VKErrorType errorType, string description)
    {
        if (ErrorOccurred != null)
        {
            ErrorOccurred(new VKErrorEventArgs(errorType, description));
        }
    }
}
