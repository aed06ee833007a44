using System.Collections.Generic;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// A login with a social network account: the account's id and token, and the player's friends
/// there. A VK login (AccountType Vkontakte) sends the id as VK's number.
/// </summary>
public class SocialNetworkLoginData : LoginData
{
    public AccountType AccountType { get; set; }

    public string SocialId { get; set; }

    public string AccessToken { get; set; }

    public IEnumerable<string> Friends { get; set; }
}
