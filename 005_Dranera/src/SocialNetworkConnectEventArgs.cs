using System.Collections.Generic;

using Dranera.PocketTroopers.Common;

/// <summary>
/// A social account linked to the player: its id and joined groups, and the player's new balance.
/// </summary>
public class SocialNetworkConnectEventArgs : PlayerResourcesOperationEventArgs
{
    public SocialNetworkConnectEventArgs(Money balance, int skillPoints, string internalId, IEnumerable<string> groups)
        : base(balance, skillPoints)
    {
        InternalId = internalId;
        Groups = groups;
    }

    public string InternalId { get; private set; }

    public IEnumerable<string> Groups { get; private set; }
}
