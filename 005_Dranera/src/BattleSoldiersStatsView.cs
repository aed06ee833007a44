/*
 * Lists the player's soldiers after a battle on a fixed set of buttons and labels, filled from the
 * result array that Setup installs. Buttons past the array's end are hidden, and labels are
 * written pairwise up to the shorter of the label and soldier arrays. Heal and update calls find a
 * soldier by its Id, change or replace its entry, then rewrite every label. A tap raises
 * SoldierSelected with the entry at the tapped button's index.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The list of the player's soldiers after a battle: one button per soldier showing its name, the
/// experience it won and its wound. Tapping a soldier raises SoldierSelected; the home and replay
/// buttons raise their events.
/// </summary>
public class BattleSoldiersStatsView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton homeButton;

    [SerializeField]
    private UIEventButton replayButton;

    [SerializeField]
    private UILabel replayButtonLabel;

    [SerializeField]
    private UIEventButton[] soldierButtons;

    [SerializeField]
    private UILabel[] soldierLabels;

    /// <summary>
    /// Starts empty so that UpdateLabels or a tap before Setup finds no soldiers rather than null.
    /// </summary>
    private SoldierBattleResultData[] soldiers = new SoldierBattleResultData[0];

    public event Action HomeButtonClick;

    public event Action ReplayButtonClick;

    public event Action<SoldierBattleResultData> SoldierSelected;

    public event Action<RepairSkillEventArgs> RepairSkillClicked;

    private void Awake()
    {
        homeButton.Click += () => Raise(HomeButtonClick);
        replayButton.Click += () => Raise(ReplayButtonClick);
        for (int i = 0; i < soldierButtons.Length; i++)
        {
            // The copy gives each handler its own index; a for loop's counter is one shared
            // variable, so capturing i would make every button report soldierButtons.Length.
            int index = i;
            soldierButtons[i].Click += () => SoldierButton_Click(index);
        }
    }

    public void Setup(SoldierBattleResultData[] soldiersData)
    {
        soldiers = soldiersData;
        for (int i = 0; i < soldierButtons.Length; i++)
        {
            // With 3 soldiers and 5 buttons, buttons 0 to 2 show and buttons 3 and 4 hide.
            soldierButtons[i].gameObject.SetActive(i < soldiers.Length);
        }

        UpdateLabels();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowHomeButton()
    {
        homeButton.gameObject.SetActive(true);
    }

    public void ShowReplayButton(string label)
    {
        replayButtonLabel.text = label;
        replayButton.gameObject.SetActive(true);
    }

    public void HideReplayButton()
    {
        replayButton.gameObject.SetActive(false);
    }

    public void HealSoldier(int soldierId)
    {
        // An Id not in the list changes nothing; a found entry is edited in place, so the array
        // Setup received sees the change too.
        SoldierBattleResultData soldier = soldiers.FirstOrDefault(data => data.Id == soldierId);
        if (soldier != null)
        {
            soldier.WoundName = WoundName.None;
            UpdateLabels();
        }
    }

    public void RepairSkill(int soldierId, SkillName skillName, int level)
    {
        Logger.Log(string.Format("Skill {0} of level {1} of soldier {2} is repaired", skillName, level, soldierId), "UI", 2);
        UpdateLabels();
    }

    public void UpdateSoldier(int soldierId, SoldierBattleResultData soldierData)
    {
        // FindIndex returns -1 for an unknown Id, which leaves the list and labels untouched.
        int index = Array.FindIndex(soldiers, data => data.Id == soldierId);
        if (index >= 0)
        {
            soldiers[index] = soldierData;
            UpdateLabels();
        }
    }

    private void UpdateLabels()
    {
        // Stops at the shorter array, so labels past the soldier count are not rewritten.
        for (int i = 0; i < soldierLabels.Length && i < soldiers.Length; i++)
        {
            SoldierBattleResultData soldier = soldiers[i];
            soldierLabels[i].text = string.Format("{0} +{1} XP {2}", soldier.Name, soldier.ExperienceReward, soldier.WoundName);
        }
    }

    private void SoldierButton_Click(int index)
    {
        Action<SoldierBattleResultData> handler = SoldierSelected;
        // The bound check covers a button whose index lies beyond the current list.
        if (handler != null && index < soldiers.Length)
        {
            handler(soldiers[index]);
        }
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
