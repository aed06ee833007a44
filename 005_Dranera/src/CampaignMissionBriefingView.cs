/*
 * Shows a mission's name and reward and passes clicks on the attack and home buttons on as its own
 * events. Awake wires the buttons once. SetupView fills the view, and ResetView blanks the name
 * and hides the reward.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The briefing of a campaign or farm mission: its name and reward, with the attack and home
/// buttons.
/// </summary>
public class CampaignMissionBriefingView : MonoBehaviour
{
    [SerializeField]
    private UILabel missionNameLabel;

    [SerializeField]
    private RewardView rewardView;

    [SerializeField]
    private UIEventButton attackButton;

    [SerializeField]
    private UIEventButton homeButton;

    public event Action AttackButtonClick;

    public event Action HomeButtonClick;

    protected void Awake()
    {
        attackButton.Click += AttackButton_Click;
        homeButton.Click += HomeButton_Click;
    }

    public void SetupView(PlayerReward reward, string missionName)
    {
        missionNameLabel.text = missionName;
        rewardView.Show(reward, false);
    }

    public void ResetView()
    {
        missionNameLabel.text = string.Empty;
        // Only the reward object is hidden here; the name label stays active with empty text.
        rewardView.gameObject.SetActive(false);
    }

    private void AttackButton_Click()
    {
        // With no subscribers a click does nothing.
        if (AttackButtonClick != null)
        {
            AttackButtonClick();
        }
    }

    private void HomeButton_Click()
    {
        if (HomeButtonClick != null)
        {
            HomeButtonClick();
        }
    }
}
