/*
 * Inbox row for a friend-help reward. Initialize fills the rank icon, reward amount, avatar and
 * name from the item. Pressing the get button hides the row, applies the item's action, shows a
 * hint and a resource-collect effect, then refreshes the inbox.
 */
using System.Globalization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class FriendHelpInboxItemView : InboxItemView
{
    [SerializeField]
    private AvatarView avatarView;

    [SerializeField]
    private UIEventButton getButton;

    [SerializeField]
    private UILabel numberLabel;

    [SerializeField]
    private UILabel prizeLabel;

    [SerializeField]
    private UISprite rankIcon;

    [SerializeField]
    private int nameMaxSize = 386;

    [SerializeField]
    private UILabel vkNameLabel;

    private FriendHelpInboxItem friendHelpInboxItem;

    private void Start()
    {
        getButton.Click += GetButton_Click;
    }

    public override void Initialize(InboxView inboxView, InboxItem inboxItem)
    {
        base.Initialize(inboxView, inboxItem);

        // The item must be a FriendHelpInboxItem; any other InboxItem type makes this cast throw
        // InvalidCastException.
        friendHelpInboxItem = (FriendHelpInboxItem)inboxItem;
        InitializeView(friendHelpInboxItem.GameRating, friendHelpInboxItem.SkillPointsReward, friendHelpInboxItem.SocialNetworkUser);
    }

    public override bool TrySetIndex(int index)
    {
        // Parity picks the alternating row background, and the number is written with invariant
        // digits; returning true differs from the base, which returns false.
        IsEven = index % 2 == 0;
        numberLabel.text = index.ToString(CultureInfo.InvariantCulture);

        return true;
    }

    private void GetButton_Click()
    {
        // The row is deactivated before the action runs; the collect effect still reads the
        // button's transform position afterwards.
        gameObject.SetActive(false);
        friendHelpInboxItem.ApplyAction();
        ShowRewardCollectedHint();
        ShowCollectEffect();

        InboxView.Refresh();
    }

    private void InitializeView(int gameRating, int reward, SocialNetworkUser user)
    {
        var gameConfig = new GameConfigProvider();
        var rank = gameConfig.GetPlayerRank(gameRating);

        rankIcon.spriteName = rank.ToString();
        // A reward of 25 is shown as "+25".
        this.prizeLabel.text = string.Format("+{0}", reward);

        SetAvatar(user);
        SetName(user);
    }

    private void SetAvatar(SocialNetworkUser user)
    {
        avatarView.Initialize(user != null ? user.AvatarURL : string.Empty);
    }

    private void SetName(SocialNetworkUser user)
    {
        if (user != null)
        {
            vkNameLabel.text = string.Format("{0} {1}", user.FirstName, user.LastName);
        }
        else
        {
            vkNameLabel.text = Loc.GetTranslation("Social", "ExFriendDefaultName");
        }

        // A name wider than nameMaxSize is clamped: a width of 450 with the default 386 switches
        // the label to shrink its text and sets its width to 386.
        if (vkNameLabel.width > nameMaxSize)
        {
            vkNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            vkNameLabel.width = nameMaxSize;
        }
    }

    private void ShowCollectEffect()
    {
        Vector3 from = getButton.transform.position;
        int amount = friendHelpInboxItem.SkillPointsReward;
        TopPanelPresenter.Instance.CollectResource(from, PlayerResourceType.SkillPoints, amount);
    }

    private static void ShowRewardCollectedHint()
    {
        UIHintController.Instance.ShowHint(Loc.GetTranslation("Hints", "FriendHelpRewardCollectedHint"), Color.white);
    }
}
