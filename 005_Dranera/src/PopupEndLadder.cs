/*
 * Setup must run before Collect, since it stores the callback and fills the labels. Collect passes
 * each reward icon's Transform as a pivot, with an empty skill list, because this reward carries
 * no skills.
 */
using System;
using System.Globalization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Shows the player's place in a finished ladder and its reward. Collect hides the popup and hands
/// the places of the reward icons to the callback, so the rewards can fly from them.
/// </summary>
public class PopupEndLadder : Popup
{
    [SerializeField]
    private UILabel resultLabel;

    [SerializeField]
    private UILabel goldLabel;

    [SerializeField]
    private UILabel cashLabel;

    [SerializeField]
    private UILabel skillPointsLabel;

    [SerializeField]
    private Transform goldResourceIcon;

    [SerializeField]
    private Transform cashResourceIcon;

    [SerializeField]
    private Transform skillPointsResourceIcon;

    [SerializeField]
    private UIEventButton collectButton;

    private Action<CollectEndLadderRewardEventArgs> collectReward;

    protected override void Start()
    {
        base.Start();
        // Subscribed in Start, so the button handler is attached once, before the first frame in
        // which the popup is active.
        collectButton.Click += CollectButton_Click;
    }

    public void Setup(string playerName, int position, PlayerReward reward, Action<CollectEndLadderRewardEventArgs> collectRewardCallback)
    {
        collectReward = collectRewardCallback;

        resultLabel.text = Loc.GetFormatedTranslation("Ladder", "PopupEndLadderResultText", playerName, position);
        // Gold is the reward's Money.Real and cash is its Money.Virtual. Invariant formatting
        // prints 1500 as "1500".
        goldLabel.text = reward.Money.Real.ToString(CultureInfo.InvariantCulture);
        cashLabel.text = reward.Money.Virtual.ToString(CultureInfo.InvariantCulture);
        skillPointsLabel.text = reward.SkillPoints.ToString(CultureInfo.InvariantCulture);
    }

    private void CollectButton_Click()
    {
        // Hidden first, so the callback runs with the popup inactive and Closed already raised.
        Hide();

        if (collectReward != null)
        {
            collectReward(new CollectEndLadderRewardEventArgs(
                new PivotInfo(goldResourceIcon, false),
                new PivotInfo(cashResourceIcon, false),
                new PivotInfo(skillPointsResourceIcon, false),
                new SkillView[0]));
        }
    }
}
