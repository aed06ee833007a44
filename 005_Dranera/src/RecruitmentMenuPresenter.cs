/*
 * Drives the recruitment field menu. It shows the paid rookie generation cost and timer. Summoning
 * new rookies goes ahead only if the paid cost can be afforded; otherwise the gold shop offer
 * opens. The home button moves the camera to the command center and opens RoomScreen once the
 * camera arrives. Camera arrival and rookie arrival are one-shot subscriptions, each removed by
 * its own handler.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

public sealed class RecruitmentMenuPresenter : MonoBehaviour
{
    [SerializeField]
    private SoldierCreationController soldierCreationController;

    [SerializeField]
    private RecruitmentFieldView recruitmentFieldView;

    private Army army;
    private TrainingField recruitmentField;
    private Type screenToShowAfterNavigation;
    private RecruitingFieldConfig recruitmentFieldConfig;

    public bool IsGestureNavigationEnabled
    {
        get
        {
            return this.army.Soldiers.Length > 0;
        }
    }

    private MenuScreensController ScreensController
    {
        get
        {
            return MenuScreensController.Instance;
        }
    }

    private MilitaryBaseCameraManager MilitaryBaseCameraManager
    {
        get
        {
            return MilitaryBaseCameraManager.Instance;
        }
    }

    private void Awake()
    {
        var player = GameContext.Game.Player;
        this.army = player.Army;
        this.recruitmentField = player.RecruitmentField;
        this.recruitmentFieldConfig = new GameConfigProvider().RecruitingFieldConfig;
    }

    private void Start()
    {
        this.recruitmentFieldView.HomeButtonClick += this.RecruitmentFieldView_HomeButtonClick;
        this.recruitmentFieldView.SummonButtonClick += this.RecruitmentFieldView_SummonButtonClick;
    }

    private void OnDestroy()
    {
        this.recruitmentFieldView.HomeButtonClick -= this.RecruitmentFieldView_HomeButtonClick;
        this.recruitmentFieldView.SummonButtonClick -= this.RecruitmentFieldView_SummonButtonClick;
    }

    public void UpdateView()
    {
        // First throws InvalidOperationException if the config has no Paid generation cost;
        // IsEnoughMoney uses the same lookup.
        this.recruitmentFieldView.Setup(this.recruitmentFieldConfig.RookiesGenerationCosts.First(c => c.GenerationType == RookiesGenerationType.Paid).Cost);
        this.recruitmentFieldView.SetTimer(this.recruitmentField.TimerInfo);
        this.recruitmentFieldView.SetEnabledRerollRookiesButton(!this.army.IsEmpty);
    }

    private void NavigateToBaseOverview()
    {
        this.ScreensController.HideCurrentScreen();
        // Subscribing before NavigateTo means the arrival is observed even if it is reported at
        // once; the stored screen type is what that handler opens.
        this.MilitaryBaseCameraManager.CameraAnchored += this.CameraManager_CameraAnchored;
        this.screenToShowAfterNavigation = typeof(RoomScreen);
        CameraAnchor anchor = this.MilitaryBaseCameraManager.GetAnchor(MilitaryBaseCameraAnchorId.CommandCenter);
        CommandCenterCameraSettings.Instance.SetupCameraAnchor(anchor, CommandCenterCameraSettings.RoomCameraPosition.Default);
        this.MilitaryBaseCameraManager.NavigateTo(anchor);

        // No rookie stays selected after leaving the recruitment field.
        this.soldierCreationController.DeselectAll();
    }

    private bool IsEnoughMoney()
    {
        Money requiredMoney = this.recruitmentFieldConfig.RookiesGenerationCosts.First(c => c.GenerationType == RookiesGenerationType.Paid).Cost;
        IHasResources resources = GameContext.Game.Player;
        return resources.Money.IsEnough(requiredMoney);
    }

    private void RequestNewRookies()
    {
        // The handler is attached before generation starts and removes itself on arrival, then
        // hides the progress overlay and redraws the cost and timer.
        this.recruitmentField.NewRookiesArrived += this.RecruitmentField_NewRookiesArrived;
        this.recruitmentField.GenerateRookies();
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
    }

    private void RecruitmentField_NewRookiesArrived()
    {
        this.recruitmentField.NewRookiesArrived -= this.RecruitmentField_NewRookiesArrived;
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        this.UpdateView();
    }

    private void CameraManager_CameraAnchored(CameraAnchor anchor)
    {
        // Removing itself first means later camera arrivals from other navigation don't reopen the
        // stored screen.
        this.MilitaryBaseCameraManager.CameraAnchored -= this.CameraManager_CameraAnchored;
        this.ScreensController.ShowScreen(this.screenToShowAfterNavigation);
    }

    private void RecruitmentFieldView_SummonButtonClick()
    {
        // Only the paid generation cost is checked; if it isn't covered, the gold shop offer opens
        // instead of generating.
        if (IsEnoughMoney())
        {
            RequestNewRookies();
        }
        else
        {
            PopupManager.ShowEnterShopOffer(PlayerResourceType.Gold);
        }
    }

    private void RecruitmentFieldView_HomeButtonClick()
    {
        this.NavigateToBaseOverview();
    }
}
