/*
 * Prompts the player to connect a social network account. With exactly one connection in the
 * collection, applying it shows the progress HUD and starts connecting. Success raises Applied,
 * while failure hides the HUD without raising it. With any other count it opens the selection
 * popup instead, and Applied is not raised on that path.
 */
using System.Linq;

public sealed class SocialNetworkLoginInboxItem : InboxItem
{
    private readonly SocialConnections socialConnections;

    public SocialNetworkLoginInboxItem(SocialConnections socialConnections)
        : base(new InboxItemData(false))
    {
        this.socialConnections = socialConnections;
    }

    public Dranera.PocketTroopers.Common.Money ConnectReward
    {
        // First throws on an empty sequence, so at least one connection must exist.
        get { return socialConnections.First().ConnectReward; }
    }

    public bool IsSocialConnectionExists
    {
        get { return socialConnections.Any(s => s.IsExists); }
    }

    public override void ApplyAction()
    {
        if (socialConnections.Count() == 1)
        {
            var connection = socialConnections.First();
            SubcribeToSocialConnectionsEvents();
            PersistentGenericSingleton<ProgressHUD>.Instance.Show();
            connection.Connect();
        }
        else
        {
            PopupManager.ShowNotConnectedSocialNetworksSelection(null);
        }
    }

    private void SubcribeToSocialConnectionsEvents()
    {
        socialConnections.ConnectSucceeded += SocialConnections_ConnectSucceeded;
        socialConnections.ConnectFailed += SocialConnections_ConnectFailed;
    }

    /// <summary>
    /// Both result handlers unsubscribe, so repeated ApplyAction calls do not stack handlers.
    /// </summary>
    private void UnsubcribeFromSocialConnectionsEvents()
    {
        socialConnections.ConnectSucceeded -= SocialConnections_ConnectSucceeded;
        socialConnections.ConnectFailed -= SocialConnections_ConnectFailed;
    }

    private void SocialConnections_ConnectSucceeded()
    {
        UnsubcribeFromSocialConnectionsEvents();
        OnApplied();
    }

    private void SocialConnections_ConnectFailed()
    {
        UnsubcribeFromSocialConnectionsEvents();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }
}
