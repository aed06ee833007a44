/*
 * Shows one finished-ladder entry in the inbox and lets the player collect its reward through a
 * result popup. Initialize casts the generic inbox item to a ladder result, builds the localized
 * name and a description formatted with the finish time, and fills the labels through
 * InitializeView. Clicking the result button opens PopupEndLadder with the stored position and
 * reward. The popup's collect callback hides this row, applies the item, flies gold, cash and
 * skill points to the top panel, plays skill effects on a room screen, and then refreshes the
 * inbox.
 */
using System.Globalization;

using Dranera.PocketTroopers;

using UnityEngine;

public sealed class LadderResultInboxItemView : InboxItemView
{
    [SerializeField]
    private UILabel ladderDiscriptionLabel;

    [SerializeField]
    private UILabel ladderLevelLabel;

    [SerializeField]
    private UILabel ladderNameLabel;

    private LadderResultInboxItem ladderResultInboxItem;

    [SerializeField]
    private UILabel numberLabel;

    [SerializeField]
    private UIEventButton resultButton;

    [SerializeField]
    private int nameMaxSize = 386;

    private void Start()
    {
        resultButton.Click += ResultButton_Click;
    }

    public override void Initialize(InboxView inboxView, InboxItem inboxItem)
    {
        base.Initialize(inboxView, inboxItem);

        // The cast throws InvalidCastException for any other item type; the click handler and the
        // collect callback both read this field, so it must be set here first.
        ladderResultInboxItem = (LadderResultInboxItem)inboxItem;

        var descriptionValue = Loc.GetTranslation("Ladder", "LadderDescription");
        var ladderName = Loc.GetTranslation("Ladder", ladderResultInboxItem.Name);
        // The localized pattern receives FinishedAtTime as argument {0} and is formatted with the
        // current culture.
        var ladderDiscription = string.Format(descriptionValue, ladderResultInboxItem.FinishedAtTime);

        InitializeView(ladderResultInboxItem.Level, ladderName, ladderDiscription);
    }

    public override bool TrySetIndex(int index)
    {
        // Row parity drives IsEven, so index 3 gives false; the label shows the raw index, not
        // index + 1.
        IsEven = index % 2 == 0;
        numberLabel.text = index.ToString();
        return true;
    }

    private void ResultButton_Click()
    {
        var popup = PopupManager.GetPopup<PopupEndLadder>();
        // If no PopupEndLadder is available, the click does nothing.
        if (popup != null)
        {
            var playerName = GameContext.Game.Player.Name;

            popup.Setup(playerName, ladderResultInboxItem.Position, ladderResultInboxItem.Reward, PopupEndLadder_CollectReward);
            popup.Show();
        }
    }

    private void PopupEndLadder_CollectReward(CollectEndLadderRewardEventArgs e)
    {
        // The row is hidden first; the reward amounts below are still read from
        // ladderResultInboxItem after ApplyAction.
        gameObject.SetActive(false);
        
        ladderResultInboxItem.ApplyAction();

        // Real money is collected as Gold and Virtual money as Cash, each flying from the matching
        // icon position in the popup.
        Singleton<TopPanelPresenter>.Instance.CollectResource(e.GoldResourceIconTransform.Position,
                                                              PlayerResourceType.Gold,
                                                              ladderResultInboxItem.Reward.Money.Real);
        Singleton<TopPanelPresenter>.Instance.CollectResource(e.CashResourceIconTransform.Position,
                                                              PlayerResourceType.Cash,
                                                              ladderResultInboxItem.Reward.Money.Virtual);
        Singleton<TopPanelPresenter>.Instance.CollectResource(e.SkillPointsResourceIconTransfrom.Position,
                                                              PlayerResourceType.SkillPoints,
                                                              ladderResultInboxItem.Reward.SkillPoints);

        // Skill effects play only when the current screen is a RoomScreen; on any other screen the
        // skill views are skipped.
        var screen = Singleton<MenuScreensController>.Instance.CurrentScreen as RoomScreen;
        if (screen != null)
        {
            foreach (var skillView in e.SkillsViews)
            {
                screen.PlaySkillCollectFX(skillView.transform.position, skillView.Skill);
            }
        }

        InboxView.Refresh();
    }

    private void InitializeView(int level, string ladderName, string discription)
    {
        ladderLevelLabel.text = level.ToString(CultureInfo.InvariantCulture);
        ladderDiscriptionLabel.text = discription;
        ladderNameLabel.text = ladderName;
        // The width is checked after the text is assigned. A name wider than nameMaxSize (386 by
        // default) switches the label to ShrinkContent and caps its width, so the text shrinks to
        // fit.
        if (ladderNameLabel.width > nameMaxSize)
        {
            ladderNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            ladderNameLabel.width = nameMaxSize;
        }
    }
}
