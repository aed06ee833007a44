/*
 * Shows the inbox entry that invites the player to log in through a social network. Initialize
 * casts the item and shows the reward badge only when no social connection exists yet. The login
 * button applies the item. When the item is applied, the progress HUD is hidden and the whole
 * inbox is rebuilt before the base handling runs.
 */
using Dranera.PocketTroopers;

using UnityEngine;

public sealed class SocialNetworkInboxItemView : InboxItemView
{
    [SerializeField]
    private UIEventButton loginButton;

    [SerializeField]
    private UILabel prizeLabel;

    [SerializeField]
    private UILabel loginLabel;

    private SocialNetworkLoginInboxItem socialNetworkLoginInboxItem;

    private void Start()
    {
        loginButton.Click += LoginButton_Click;
    }

    public override void Initialize(InboxView inboxView, InboxItem inboxItem)
    {
        base.Initialize(inboxView, inboxItem);

        socialNetworkLoginInboxItem = (SocialNetworkLoginInboxItem)inboxItem;
        InitializeView();
    }

    protected override void HandleInboxItemApplied()
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        RefreshInboxView();

        base.HandleInboxItemApplied();
    }

    private void LoginButton_Click()
    {
        socialNetworkLoginInboxItem.ApplyAction();
    }

    private void InitializeView()
    {
        if (!socialNetworkLoginInboxItem.IsSocialConnectionExists)
        {
            prizeLabel.transform.parent.gameObject.SetActive(true);
            // The label's parent holds the badge. The prize shows the Real part of ConnectReward
            // with a plus sign, so 100 becomes +100.
            prizeLabel.text = string.Format("+{0}", socialNetworkLoginInboxItem.ConnectReward.Real);
        }
        else
        {
            prizeLabel.transform.parent.gameObject.SetActive(false);
        }

        loginLabel.text = Loc.GetTranslation("Social", "SocialNetworkLoginText");
    }

    private void RefreshInboxView()
    {
        InboxView.FullRefresh();
    }
}
