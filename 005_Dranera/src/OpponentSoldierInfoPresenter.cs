/*
 * Backs the opponent soldier info screen. ShowSoldier fills the window, active skills and stats
 * for one soldier, and selecting a skill opens a popup with that skill's config.
 * SetupPresenterOptions shows the attack button's parent and subscribes to a battle initiator.
 * Pressing attack shows the loading screen and calls InitiateBattle. A failure logs the reason and
 * hides the loading screen; for a shielded opponent it also shows an alert popup, and closing that
 * popup re-enables the button colliders. ResetPresenterOptions, which also runs on destroy,
 * detaches from the initiator, and the back button returns to the previous screen.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public class OpponentSoldierInfoPresenter : MonoBehaviour
{
    [SerializeField]
    private UIEventButton attackButton; 
    
    [SerializeField]
    private UIEventButton backButton;

    [SerializeField]
    private SoldierInfoWindow soldierWindow;

    [SerializeField]
    private ActiveSkillsView skillsView;

    [SerializeField]
    private SoldierStatsView soldierStatsView;

    private GameConfigProvider configProvider;
    private AbstractSoldierData showingSoldier;
    private IBattleInitiator _battleInitiator;

    private MenuScreensController ScreensController
    {
        get
        {
            return Singleton<MenuScreensController>.Instance;
        }
    }

    protected void Start()
    {
        // Created before the skill handler that uses it is attached.
        configProvider = new GameConfigProvider();
        skillsView.SkillSelected += SkillsView_SkillSelected;
        attackButton.Click += AttackButton_Click;
        backButton.Click += BackButton_Click;
    }

    protected void OnDestroy()
    {
        ResetPresenterOptions();
    }

    public void SetupPresenterOptions(IBattleInitiator currentBattleInitiator)
    {       
        // Activating the parent shows the attack button together with everything under that
        // parent; DisableAttackButton hides the same object.
        attackButton.transform.parent.gameObject.SetActive(true);
        _battleInitiator = currentBattleInitiator;
        // Each call adds a subscription, and ResetPresenterOptions removes it only from the
        // initiator stored last, so reset before switching initiators.
        _battleInitiator.BattleInitiateFailed += BattleInitiatorBattleInitiateFailed;
    }

    public void DisableAttackButton()
    {
        attackButton.transform.parent.gameObject.SetActive(false);
    }
        
    public void ResetPresenterOptions()
    {
        if (_battleInitiator != null)
        {
            _battleInitiator.BattleInitiateFailed -= BattleInitiatorBattleInitiateFailed;
        }   
    }

    public void ShowSoldier(AbstractSoldierData soldier)
    {
        // The soldier is checked before any view is updated.
        AssertUtils.NotNull(soldier, "soldier");
        showingSoldier = soldier;
        soldierWindow.UpdateWindow(showingSoldier);
        skillsView.Initialize(soldier.ActiveSkillSlots, true);
        soldierStatsView.UpdateStats(showingSoldier);
    }

    /// <summary>
    /// Only the colliders change, so the buttons stay visible but stop taking clicks.
    /// </summary>
    private void SetEnabledButtons(bool isEnabled)
    {
        attackButton.collider.enabled = isEnabled;
        backButton.collider.enabled = isEnabled;
    }

    private void BattleInitiatorBattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        Logger.LogWarning(string.Format("Battle log has not been received. Reason {0}. ", reason), "UI");
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        // Reasons other than OpponentHasShield only log and hide the loading screen.
        switch (reason)
        {
            case BattleInitiateFailedReason.OpponentHasShield:
                ShowOpponentHasShieldPopup();
                break;
        }
    }

    private void ShowOpponentHasShieldPopup()
    {
        PopupConfirm popup = PopupManager.GetInstance<PopupConfirm>();
        string checkInTroubleMessage = Loc.GetTranslation("PopupConfirm", "CanNotAttackMessage");
        string communicationCheckMessage = Loc.GetTranslation("PopupConfirm", "CanNotAttackTitle");
        string okBtnTitle = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

        // Whatever result the popup returns, closing it re-enables both buttons.
        popup.Setup(communicationCheckMessage, checkInTroubleMessage, okBtnTitle, result => SetEnabledButtons(true), PopupIcon.Alert, false);
        popup.Show();
    }

    private void SkillsView_SkillSelected(Skill skill)
    {
        PopupSkillInfo info = PopupManager.GetInstance<PopupSkillInfo>();
        SkillConfig config = configProvider.GetSkillConfigByName(skill.Name);
        AttackSkillConfig attackSkillConfig = configProvider.AttackSkillConfig; 
        info.Show();
        info.Setup(skill, config, attackSkillConfig);
    }

    protected void BackButton_Click()
    {
        ScreensController.Back();
    }

    protected void AttackButton_Click()
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Show();
        // Needs SetupPresenterOptions to have stored an initiator first.
        _battleInitiator.InitiateBattle();
    }
}
