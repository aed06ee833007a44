using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// One soldier after a battle: its name, the experience and kills it won, its wound and, after a
/// battle played for the first time, the buttons that heal it and repair the skill it broke.
/// </summary>
public class BattleSoldierDetailsView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton backButton;

    [SerializeField]
    private UIEventButton healButton;

    [SerializeField]
    private UIEventButton repairSkillButton;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel rewardLabel;

    [SerializeField]
    private UILabel woundLabel;

    private SoldierBattleResultData soldierData;

    private Soldier soldier;

    public event Action BackButtonClicked;

    public event Action<int> HealButtonClicked;

    public event Action<RepairSkillEventArgs> RepairSkillClicked;

    private void Awake()
    {
        backButton.Click += BackButton_Click;
        healButton.Click += HealButton_Click;
        repairSkillButton.Click += RepairSkillButton_Click;
    }

    /// <summary>
    /// The heal button shows only for a wounded soldier, the repair button only for one that broke
    /// a skill.
    /// </summary>
    public void ShowFromBattle(SoldierBattleResultData data, Soldier soldier, IHasResources resources)
    {
        Show(data);
        this.soldier = soldier;
        healButton.gameObject.SetActive(data.WoundName != WoundName.None);
        repairSkillButton.gameObject.SetActive(data.BrokenSkills.Length > 0);
    }

    public void ShowFromReplay(SoldierBattleResultData data)
    {
        Show(data);
        healButton.gameObject.SetActive(false);
        repairSkillButton.gameObject.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HealSoldier()
    {
        soldierData.WoundName = WoundName.None;
        healButton.gameObject.SetActive(false);
        UpdateLabels();
    }

    public void UpdateSkillView(SkillSlot skillSlot)
    {
        UpdateLabels();
    }

    public void UpdateSoldier(int soldierId, SoldierBattleResultData data)
    {
        if (soldierData != null && soldierData.Id == soldierId)
        {
            soldierData = data;
            UpdateLabels();
        }
    }

    private void Show(SoldierBattleResultData data)
    {
        soldierData = data;
        gameObject.SetActive(true);
        UpdateLabels();
    }

    private void UpdateLabels()
    {
        nameLabel.text = soldierData.Name;
        rewardLabel.text = string.Format("+{0} XP, {1} kills", soldierData.ExperienceReward, soldierData.KillsReward);
        woundLabel.text = soldierData.WoundName.ToString();
    }

    private void BackButton_Click()
    {
        Action handler = BackButtonClicked;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Offers the repair of the first skill the soldier broke, as it stands in the army soldier's
    /// slot, whose index the repair sends.
    /// </summary>
    private void RepairSkillButton_Click()
    {
        Action<RepairSkillEventArgs> handler = RepairSkillClicked;
        if (handler != null)
        {
            SkillSlot slot = soldier.SkillsCollection.SkillSlots.First(item => item.Skill != null && item.Skill.Name == soldierData.BrokenSkills[0].Name);
            handler(new RepairSkillEventArgs(soldierData.Id, slot.Skill));
        }
    }

    private void HealButton_Click()
    {
        Action<int> handler = HealButtonClicked;
        if (handler != null)
        {
            handler(soldierData.Id);
        }
    }
}
