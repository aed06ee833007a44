using System.Collections.Generic;

/// <summary>
/// What is sent to link a social account to the player: the account's id, the token the network
/// gave, and the ids of the player's friends there.
/// </summary>
public class SocialConnectData
{
    public string SocialId { get; set; }

    public string AccessToken { get; set; }

    public IEnumerable<string> Friends { get; set; }
}
