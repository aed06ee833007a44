/*
 * Drives the after-battle screen from the battle's stored result. Setup handles two cases: a full
 * result, with rewards and per-soldier states, and a left battle with no result. In both cases it
 * then plays a matching sound and shows the outcome. Closing the reward view fills the soldier
 * stats list. Picking a soldier there or through the switcher opens the details view, whose heal
 * and skill-repair buttons send requests behind the progress HUD. The replies come back as soldier
 * status changes and skill-repair events, which hide the HUD and update both views and the stored
 * result data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Tutorial;
using UnityEngine;

public sealed class EndBattlePresenter : MonoBehaviour
{
    [SerializeField]
    private BattleResultView battleResultView;
    [SerializeField]
    private EndBattleRewardView rewardView;
    [SerializeField]
    private BattleSoldiersStatsView battleSoldierStatsView;
    [SerializeField]
    private BattleSoldierDetailsView battleSoldierDetailsView;
    [SerializeField]
    private EndBattleDynamicViewShifter viewShifter;
    [SerializeField]
    private ResultBattleSoldierSwitcher soldiersSwitcher;
    [SerializeField]
    private float cameraFadeTime;
    [SerializeField]
    private float maxCameraOpacityLevel;
    [SerializeField]
    private UISprite dimmingSprite;
    
    private BattleLocation location;
    /// <summary>
    /// Stored by Setup and null when the player left the battle. The reward-closed, home-button and
    /// skill-repaired handlers read it later.
    /// </summary>
    private BattleResultData battleResultData;
    private Player player;
    /// <summary>
    /// Facade for the soldier whose repair popup is open. It is rebuilt on each repair click and
    /// disposed when the popup closes.
    /// </summary>
    private SkillsCollectionsFacade skills;
    /// <summary>
    /// Id from the last repair click, used to find that soldier's result data once the repair reply
    /// arrives.
    /// </summary>
    private int reparetionSkillSolderId;
    private Battle battle;

    private AudioController AudioController
    {
        get { return PersistentGenericSingleton<AudioController>.Instance; }
    }

    private Army Army
    {
        get { return GameContext.Game.Player.Army; }
    }

    private IHasResources HasResources
    {
        get { return GameContext.Game.Player; }
    }

    private TimeScaleController TimeScaleController
    {
        get { return PersistentGenericSingleton<TimeScaleController>.Instance; }
    }

    private void Awake()
    {
        var game = GameContext.Game;
        // The cast throws if the current location is not a BattleLocation. The view events hooked
        // below stay attached for the component's whole lifetime.
        this.location = (BattleLocation)game.CurrentLocation;
        this.player = game.Player;
        this.battle = this.location.Battle;
        this.AddEventHandlers();
        this.battleSoldierDetailsView.Hide();
    }

    private void OnEnable()
    {
        // The VIP handler is attached only while the component is enabled.
        this.player.VipSubscriptionChanged += this.Player_VipSubscriptionChanged;
    }
    
    private void OnDisable()
    {
        this.player.VipSubscriptionChanged -= this.Player_VipSubscriptionChanged;
    }

    private void Start()
    {
        // Only soldiers in the army when Start runs get the status handler. OnDestroy detaches it
        // from the soldiers present at that time.
        foreach (var soldier in this.Army.Soldiers)
        {
            soldier.StatusChanged += this.Soldier_StatusChanged;
        }
    }

    private void OnDestroy()
    {
        foreach (var soldier in this.Army.Soldiers)
        {
            soldier.StatusChanged -= this.Soldier_StatusChanged;
        }
    }

    public void Setup()
    {
        // The result is read on each Setup rather than cached in Awake. A null result is treated
        // as the player having left.
        this.battleResultData = this.battle.Result;
        BattleResult battleResult;

        if (this.battleResultData != null)
        {
            battleResult = this.battleResultData.PlayerBattleResult;
            this.rewardView.Show(this.battleResultData.Reward);
            this.soldiersSwitcher.Initialize(this.battleResultData.PlayerSoldiersStateAfterBattle);
        }
        else
        {
            // Left battle: open popups are closed, the view is shifted down and only the home
            // button is offered, with the reward's static elements hidden.
            PopupManager.HideActivePopups();
            this.viewShifter.Shift(EndBattleDynamicViewShifter.ViewPosition.Down);

            battleResult = BattleResult.LeftBattle;
            this.battleSoldierStatsView.ShowHomeButton();
            this.rewardView.HideStaticElements();
        }

        // Runs in both branches, so the speed-up multiplier is reset however the battle ended.
        this.TimeScaleController.ResetSpeedUpMultiplier();
        this.PlaySfx(battleResult);
        this.battleResultView.Show(battleResult);
    }

    public void ShowBackground()
    {
        this.dimmingSprite.gameObject.SetActive(true);
    }

    /// <summary>
    /// Lost and LeftBattle share the defeat sound. Any other value plays nothing.
    /// </summary>
    private void PlaySfx(BattleResult result)
    {
        switch (result)
        {
            case BattleResult.Lost:
                this.AudioController.PlayUISfx(AudioKeys.UISfx.Defeat);
                break;
            case BattleResult.LeftBattle:
                this.AudioController.PlayUISfx(AudioKeys.UISfx.Defeat);
                break;
            case BattleResult.Win:
                this.AudioController.PlayUISfx(AudioKeys.UISfx.Victory);
                break;
        }
    }

    private void AddEventHandlers()
    {
        this.rewardView.Closed += this.RewardView_Closed;
        this.battleSoldierStatsView.HomeButtonClick += this.BattleStatsView_HomeButtonClick;
        this.battleSoldierStatsView.ReplayButtonClick += this.BattleStatsView_ReplayButtonClick;
        this.battleSoldierStatsView.SoldierSelected += this.BattleSoldierStatsView_SoldierSelected;
        // Repair clicks from the stats view and the details view go to the same handler, and both
        // switcher directions lead to the same selection.
        this.battleSoldierStatsView.RepairSkillClicked += this.RepairSkillClicked;
        this.battleSoldierDetailsView.BackButtonClicked += this.BattleSoldierDetailsView_BackButtonClicked;
        this.battleSoldierDetailsView.HealButtonClicked += this.BattleSoldierDetailsView_HealButtonClicked;
        this.battleSoldierDetailsView.RepairSkillClicked += this.RepairSkillClicked;
        this.soldiersSwitcher.MovedBackward += this.SoldiersSwitcher_Switched;
        this.soldiersSwitcher.MovedForward += this.SoldiersSwitcher_Switched;
    }

    private void ShowViewReplayState(SoldierBattleResultData data)
    {
        this.battleSoldierStatsView.Hide();
        // Replay playback shows only the recorded result data, with no army soldier or resources.
        this.battleSoldierDetailsView.ShowFromReplay(data);
    }

    private void ShowViewFromBattleState(SoldierBattleResultData data)
    {
        var soldier = this.FindSoldierInArmy(data.Id);
        // The army soldier is preferred. If no soldier has this id, one is built from the result
        // data so the details view still gets a Soldier.
        if (soldier == null)
        {
            soldier = this.MakeSoldierFromSoldierBattleResultData(data);
        }

        this.battleSoldierStatsView.Hide();
        this.battleSoldierDetailsView.ShowFromBattle(data, soldier, this.HasResources);
    }

    private Soldier MakeSoldierFromSoldierBattleResultData(SoldierBattleResultData data)
    {
        // The built soldier has only the result's id and wound, Ready status and the fighter flag,
        // plus a training of zero with no parameters.
        var training = new Training(new QuickTimer(), 0, new Dictionary<BaseParameter, int>());
        SoldierData soldierData = new SoldierData
        {
            Wound = data.Wound, 
            Id = data.Id,
            Status = SoldierStatus.Ready,
            IsFighter = true,
            Training = training
        };

        var result = new Soldier(soldierData, null, this.player, new GameConfigProvider());
        return result;
    }

    private Soldier FindSoldierInArmy(int soldierId)
    {
        // First army soldier with the id. When there is none, a warning is logged on the BATTLE
        // channel and null is returned.
        Soldier result = this.Army.Soldiers.FirstOrDefault(soldier => soldier.Id == soldierId);
        if (result == null)
        {
            Logger.LogWarning(string.Format("Can't find soldier with Id:{0}", soldierId), "BATTLE");
        }

        return result;
    }

    private void SelectSoldier(SoldierBattleResultData soldierData)
    {
        // The switcher is moved first so its position matches the soldier shown, whether the pick
        // came from the list or from the switcher.
        this.soldiersSwitcher.SetCurrentObject(soldierData);

        // FirstTime and ReplayFromBattle open details from the army state, and Replay shows
        // recorded data only. Any other playback type throws.
        switch (this.battle.Settings.BattlePlaybackType)
        {
            case BattlePlaybackType.FirstTime:
            case BattlePlaybackType.ReplayFromBattle:
                this.ShowViewFromBattleState(soldierData);
                break;
            case BattlePlaybackType.Replay:
                this.ShowViewReplayState(soldierData);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void ShowVipExpirationHint()
    {
        var vipSubscription = GameContext.Game.Player.VipSubscription;
        string hintMessage = vipSubscription.GetExpirationHint();
        Singleton<UIHintController>.Instance.ShowHint(hintMessage, Color.white);
    }

    private void SetupReplayButton()
    {
        // The replay button is offered only for single-wave battles.
        bool isSinglewaveBattle = !this.battle.Settings.IsMultiwaveBattle;
        string replayButtonLabel = Loc.GetTranslation("Battle", "Replay");
        if (isSinglewaveBattle)
        {
            this.battleSoldierStatsView.ShowReplayButton(replayButtonLabel);
        }
        else
        {
            this.battleSoldierStatsView.HideReplayButton();
        }
    }

    private void SoldiersSwitcher_Switched(SoldierBattleResultData soldierData)
    {
        SelectSoldier(soldierData);
    }

    private void BattleSoldierStatsView_SoldierSelected(SoldierBattleResultData soldierData)
    {
        SelectSoldier(soldierData);
    }

    private void BattleStatsView_ReplayButtonClick()
    {
        // The replay is logged with the AfterAttack source before the location restarts the
        // battle.
        AnalyticLogger.LogReplay(AnalyticLogger.ReplaySource.AfterAttack);
        this.location.ReplayBattle();
    }

    /// <summary>
    /// After a victory in a mission with a campaign cutscene, the cutscene replaces the trip to the
    /// base and receives a copy of the squad list. A left battle always goes home. The story's
    /// battle, fought at the tutorial's location before the player registered, leads on to the
    /// registration.
    /// </summary>
    private void BattleStatsView_HomeButtonClick()
    {
        var config = new GameConfigProvider();
        string missionId = this.battle.Settings.MissionId;
        string cutsceneId = config.GetCampaignCutsceneId(missionId);

        if (this.battleResultData != null)
        {
            BattleResult battleResult = this.battleResultData.PlayerBattleResult;
            var battleSquad = new List<BattleSoldier>(this.battle.PlayerSquad.Soldiers);

            // A null cutscene id means no cutscene, so control falls through to the location
            // change below.
            if (battleResult == BattleResult.Win && cutsceneId != null)
            {
                PersistentGenericSingleton<StoryManager>.Instance.ShowCampaignCutscene(cutsceneId, battleSquad);
                return;
            }
        }

        if (this.battle.Settings.BattleLocationName == BattleLocationName.Tutorial)
        {
            this.location.EnterRegistration();
        }
        else
        {
            this.location.EnterMilitaryBase();
        }
    }

    private void RewardView_Closed()
    {
        this.rewardView.Hide();
        this.ShowBackground();
        // Replaces the reward view with the dimmed background and the stats list, filled from an
        // array of the after-battle states. The replay button is set up before the list is shown.
        this.battleSoldierStatsView.Setup(this.battleResultData.PlayerSoldiersStateAfterBattle.ToArray());
        this.SetupReplayButton();
        this.battleSoldierStatsView.Show();
    }

    private void BattleSoldierDetailsView_BackButtonClicked()
    {
        this.battleSoldierDetailsView.Hide();
        this.battleSoldierStatsView.Show();
    }

    private void BattleSoldierDetailsView_HealButtonClicked(int soldierId)
    {
        // The HUD shown here is hidden by Soldier_StatusChanged once the soldier's wound is None.
        // An id not found in the army only logs the warning.
        var soldier = this.FindSoldierInArmy(soldierId);
        if (soldier != null)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Show();
            soldier.SendCompleteHealingRequest();
        }
    }

    private void RepairSkillClicked(RepairSkillEventArgs e)
    {
        // Stored before the lookup, so it changes even when no army soldier matches.
        this.reparetionSkillSolderId = e.SolderId;
        var solder = this.FindSoldierInArmy(e.SolderId);

        if (solder != null)
        {
            // A fresh facade is built for each click from this soldier, the army's arsenal and the
            // army. Its SkillRepaired event finishes the repair flow.
            this.skills = new SkillsCollectionsFacade(solder, this.Army.Arsenal, this.Army);
            this.skills.SkillRepaired += this.Skills_SkillRepaired;
            var popupRepairSkill = PopupManager.GetSkillRepairPopup();
            popupRepairSkill.Closed += this.PopupRepairSkill_Closed;
            PopupManager.ShowSkillRepairPopup(
                e.Skill,
                this.MasterRepairSelectedEventHandler,
                this.SelfRepairSelectedEventHandler);
        }
    }

    private void SelfRepairSelectedEventHandler(Skill skill)
    {
        // Both repair choices show the HUD and send their request by slot index through the latest
        // facade. Skills_SkillRepaired hides the HUD.
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        this.skills.SelfRepairRequest(skill.SlotIndex);
    }

    private void MasterRepairSelectedEventHandler(Skill skill)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        this.skills.MasterRepairRequest(skill.SlotIndex);
    }

    private void PopupRepairSkill_Closed(Popup popup)
    {
        if (this.skills != null)
        {
            this.skills.SkillRepaired -= this.Skills_SkillRepaired;
            this.skills.Dispose();
        }
    }

    private void Skills_SkillRepaired(SkillSlot skillSlot)
    {
        // The popup and HUD are closed, and the details view receives the new slot first.
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        PopupManager.HidePopup<PopupRepairSkill>();
        this.battleSoldierDetailsView.UpdateSkillView(skillSlot);

        // The stored result data is then patched so both views agree. The code looks up the
        // soldier from the last repair click and the slot with the same index. That skill takes
        // the new weight, and the stats view shows its name and level.
        var soldier = this.battleResultData.PlayerSoldiersStateAfterBattle.FirstOrDefault(
            e => e.Id == this.reparetionSkillSolderId);
        if (soldier != null)
        {
            var repairedSkillSlot = soldier.SkillSlots.FirstOrDefault(slot => slot.Index == skillSlot.Index);
            if (repairedSkillSlot != null)
            {
                var repairedSkill = repairedSkillSlot.Skill;
                repairedSkill.Update(skillSlot.Skill.Weight, false);
                this.battleSoldierStatsView.RepairSkill(
                    this.reparetionSkillSolderId, repairedSkill.Name, repairedSkill.Level);
                // Drops broken skills at that slot index. Example: broken skills in slots 1 and 3
                // with a repair in slot 3 leave only the slot 1 entry.
                soldier.BrokenSkills = soldier.BrokenSkills.Where(
                    skill => skill.SlotIndex != repairedSkillSlot.Index).ToArray();

                this.battleSoldierStatsView.UpdateSoldier(this.reparetionSkillSolderId, soldier);
                this.battleSoldierDetailsView.UpdateSoldier(this.reparetionSkillSolderId, soldier);
            }
        }
    }

    private void Soldier_StatusChanged(SoldierStatusChangedEventArgs e)
    {
        var soldier = this.FindSoldierInArmy(e.Soldier.Id);
        // Acts only for army soldiers outside Replay playback whose wound is now None.
        if (soldier != null
            && this.battle.Settings.BattlePlaybackType != BattlePlaybackType.Replay
            && soldier.Wound.Name == WoundName.None)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
            this.battleSoldierDetailsView.HealSoldier();
            this.battleSoldierStatsView.HealSoldier(soldier.Id);
            // Besides the HUD and both views, the battle's own record of the soldier is healed.
            this.battle.HealSoldier(soldier.Id);
        }
    }

    private void Player_VipSubscriptionChanged()
    {
        var vipSubscription = this.player.VipSubscription;
        // The hint appears only when the subscription is active after the change.
        if (vipSubscription.IsActive)
        {
            this.ShowVipExpirationHint();
        }
    }
}
