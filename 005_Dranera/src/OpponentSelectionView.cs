/*
 * Connects the world map's buttons to the view's own events and fills the buttons from the data it
 * is given. Awake subscribes to every button once. The Show methods fill buttons in array order
 * and hide any button left without an entry. Farm clicks hand on only the clicked button's id,
 * while opponent clicks pass the whole click arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The world map's buttons: one per received opponent, one per farm mission, the campaign button
/// with the current mission, and the attack and home buttons.
/// </summary>
public class OpponentSelectionView : MonoBehaviour
{
    [SerializeField]
    private UIBattlePreviewInfoButton[] opponentButtons;

    [SerializeField]
    private UIBattlePreviewInfoButton[] farmButtons;

    [SerializeField]
    private UIEventButton campaignButton;

    [SerializeField]
    private UILabel campaignLabel;

    [SerializeField]
    private UIEventButton attackButton;

    [SerializeField]
    private UIEventButton homeButton;

    public event Action<UIBattlePreviewInfoButton.BattlePreviewInfoButtonClickedEventArgs> OpponentSelected;

    public event Action<string> FarmSelected;

    public event Action CampaignButtonClicked;

    public event Action AttackButtonClicked;

    public event Action HomeButtonClicked;

    /// <summary>
    /// Every element of both button arrays must be set, or the subscription throws. Buttons that
    /// are later hidden are never unsubscribed, so showing them again needs no new subscription.
    /// </summary>
    protected void Awake()
    {
        foreach (UIBattlePreviewInfoButton button in opponentButtons)
        {
            button.Clicked += OpponentButton_Clicked;
        }

        foreach (UIBattlePreviewInfoButton button in farmButtons)
        {
            button.Clicked += FarmButton_Clicked;
        }

        // The lambdas read the event when the click happens, so handlers added after Awake are
        // still reached.
        campaignButton.Click += () => Raise(CampaignButtonClicked);
        attackButton.Click += () => Raise(AttackButtonClicked);
        homeButton.Click += () => Raise(HomeButtonClicked);
    }

    /// <summary>
    /// One button per opponent, as far as the buttons go; the other buttons are hidden.
    /// </summary>
    public void ShowOpponentButtons(IEnumerable<OpponentData> opponents)
    {
        // For example, with 5 buttons and 3 opponents, buttons 0 to 2 are shown and 3 and 4 are
        // hidden. With 7 opponents, the last 2 get no button.
        OpponentData[] shownOpponents = opponents.ToArray();
        for (int i = 0; i < opponentButtons.Length; i++)
        {
            bool hasOpponent = i < shownOpponents.Length;
            opponentButtons[i].gameObject.SetActive(hasOpponent);
            if (hasOpponent)
            {
                RaidOpponentData opponent = shownOpponents[i].RaidOpponentData;
                opponentButtons[i].Setup(opponent.Id, opponent.Name);
            }
        }
    }

    /// <summary>
    /// Uses the same fill-and-hide rule as the opponent buttons. The missions array must not be
    /// null.
    /// </summary>
    public void ShowFarmButtons(MissionSummary[] missions)
    {
        for (int i = 0; i < farmButtons.Length; i++)
        {
            bool hasMission = i < missions.Length;
            farmButtons[i].gameObject.SetActive(hasMission);
            if (hasMission)
            {
                // The mission Id is passed where opponent buttons take the opponent Id, and
                // FarmSelected hands on the clicked button's OpponentId.
                farmButtons[i].Setup(missions[i].Id, missions[i].Name);
            }
        }
    }

    /// <summary>
    /// Shows the campaign's name with the current mission's number of the missions count.
    /// </summary>
    public void ShowCampaignButton(string campaignName, int currentMission, int missionsCount)
    {
        // For example, "Campaign", 3 and 10 give "Campaign 3/10".
        campaignLabel.text = string.Format("{0} {1}/{2}", campaignName, currentMission, missionsCount);
        campaignButton.gameObject.SetActive(true);
    }

    public void HideMapButtons()
    {
        // Hides opponent, farm and campaign buttons. The attack and home buttons keep their state.
        foreach (UIBattlePreviewInfoButton button in opponentButtons.Concat(farmButtons))
        {
            button.gameObject.SetActive(false);
        }

        campaignButton.gameObject.SetActive(false);
    }

    public UIBattlePreviewInfoButton[] GetActiveInfoButtons()
    {
        // Counts only opponent buttons. activeSelf ignores whether a parent is inactive.
        return opponentButtons.Where(button => button.gameObject.activeSelf).ToArray();
    }

    private void OpponentButton_Clicked(UIBattlePreviewInfoButton.BattlePreviewInfoButtonClickedEventArgs e)
    {
        if (OpponentSelected != null)
        {
            OpponentSelected(e);
        }
    }

    private void FarmButton_Clicked(UIBattlePreviewInfoButton.BattlePreviewInfoButtonClickedEventArgs e)
    {
        if (FarmSelected != null)
        {
            FarmSelected(e.OpponentId);
        }
    }

    private void Raise(Action buttonEvent)
    {
        if (buttonEvent != null)
        {
            buttonEvent();
        }
    }
}
