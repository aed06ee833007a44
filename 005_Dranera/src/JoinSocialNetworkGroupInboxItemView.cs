/*
 * Shows an inbox entry offering a reward for joining a social network group, with the reward
 * amount, the group name and the network's logo. Clicking it hides the entry, applies the item's
 * action, animates the gold reward flying from the button, and refreshes the inbox. Setup must run
 * before Initialize, because InitializeView reads the social connection.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class JoinSocialNetworkGroupInboxItemView : InboxItemView
{
    [SerializeField]
    private UIEventButton button;
    [SerializeField]
    private UILabel groupNameLabel;
    [SerializeField]
    private UILabel prizeLabel;

    [SerializeField]
    private UISprite[] logosSprites;

    private JoinGroupInboxItem joinGroupInboxItem;
    private SocialConnection socialConnection;

    void Start()
    {
        button.Click += this.Button_Click;
    }

    public void Setup(SocialConnection socialConnection)
    {
        this.socialConnection = socialConnection;
    }

    public override void Initialize(InboxView inboxView, InboxItem inboxItem)
    {
        base.Initialize(inboxView, inboxItem);

        // The cast throws InvalidCastException if the item is any other InboxItem type.
        this.joinGroupInboxItem = (JoinGroupInboxItem)inboxItem;

        InitializeView(this.joinGroupInboxItem.JoinReward, this.joinGroupInboxItem.GroupName);
    }

    void Button_Click()
    {
        this.gameObject.SetActive(false);

        this.joinGroupInboxItem.ApplyAction();
        this.ShowCollectEffect();

        this.InboxView.Refresh();
    }

    void InitializeView(
        Money joinReward,
        string groupName)
    {
        // Only the Real part of the reward is shown, so a Real of 50 reads "+50".
        this.prizeLabel.text = string.Format("+{0}", joinReward.Real);
        this.groupNameLabel.text = groupName;

        foreach (UISprite sprite in this.logosSprites)
        {
            sprite.spriteName = this.socialConnection.SocialNetworkInfo.PictureName;
        }
    }

    void ShowCollectEffect()
    {
        Vector3 worldPosition = this.button.transform.position;
        Money money = this.joinGroupInboxItem.JoinReward;
        // The animation always uses Gold and the same Real amount shown on the label.
        Singleton<TopPanelPresenter>.Instance.CollectResource(worldPosition, PlayerResourceType.Gold, money.Real);
    }
}
