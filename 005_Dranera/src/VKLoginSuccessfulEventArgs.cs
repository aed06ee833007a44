/*
 * Carries the VK access token and friend ids from a VKAccessFlow success; both flows pass them to
 * Player.Login or Player.Register.
 */
using System;
using System.Collections.Generic;

public class VKLoginSuccessfulEventArgs : EventArgs
{
    public VKLoginSuccessfulEventArgs(VKAccessToken accessToken, IEnumerable<long> friends)
    {
        this.AccessToken = accessToken;
        this.Friends = friends;
    }

    public VKAccessToken AccessToken { get; private set; }
    public IEnumerable<long> Friends { get; private set; }
}
