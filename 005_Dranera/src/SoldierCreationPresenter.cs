/*
 * Runs the rookie recruitment screen. Selecting a rookie slot updates the view. The recruit button
 * checks warehouse capacity and money, then confirms the purchase, offers to buy missing cash,
 * opens the gold shop or shows a capacity hint. A confirmed recruit shows a progress overlay and
 * asks the recruitment field to create the soldier. On success the screen closes and, a frame
 * later, the camera focuses on the new soldier or returns to the command center. View and slot
 * events are wired for the object's lifetime; model events are subscribed only between ShowView
 * and HideView.
 */
using System;
using System.Collections;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class SoldierCreationPresenter : MonoBehaviour
{
    [SerializeField]
    private SoldierCreationView view;

    [SerializeField]
    private SoldierCreationController soldierCreationController;

    [SerializeField]
    private SoldierSlotsNavigationController slotsNavigationController;

    private IHasResources resources;
    /// <summary>
    /// Set by slot selection and read by the recruit, confirmation, purchase and money-update
    /// paths, so a slot must be selected before those run.
    /// </summary>
    private SoldierCreationData selectedSoldierData;
    private TrainingField recruitmentField;
    private Army army;
    private Room warehouse;
    private Type screenToShowAfterNavigation;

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
        this.resources = GameContext.Game.Player;
        this.recruitmentField = GameContext.Game.Player.RecruitmentField;
        this.army = GameContext.Game.Player.Army;
        this.warehouse = GameContext.Game.Player.MilitaryBase.GetRoom(RoomName.Warehouse);
    }

    private void Start()
    {
        this.view.BackButtonClick += this.View_BackButtonClick;
        this.view.RecruitButtonClick += this.View_RecruitButtonClick;
        this.view.SkillSelected += this.View_SkillSelected;
        this.soldierCreationController.SlotSelected += this.SoldierCreationController_SlotSelected;
    }

    /// <summary>
    /// Called from SoldierCreationScreen.Show, with HideView as its counterpart on Hide, so model
    /// events update this screen only while it is visible.
    /// </summary>
    public void ShowView()
    {
        this.AddEventHandlers();
    }

    public void HideView()
    {
        this.RemoveEventHandlers();
    }

    private void AddEventHandlers()
    {
        this.recruitmentField.SoldierCreationSucceeded += this.RecruitmentField_SoldierCreationSucceeded;
        this.recruitmentField.NewRookiesArrived += this.RecruitmentField_NewRookiesArrived;
        this.resources.MoneyUpdated += this.Resources_MoneyUpdated;
    }

    private void RemoveEventHandlers()
    {
        this.recruitmentField.SoldierCreationSucceeded -= this.RecruitmentField_SoldierCreationSucceeded;
        this.recruitmentField.NewRookiesArrived -= this.RecruitmentField_NewRookiesArrived;
        this.resources.MoneyUpdated -= this.Resources_MoneyUpdated;
    }

    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct resourceAqcuiringProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        // The callback reads selectedSoldierData when the purchase completes, not when it was
        // offered, so it recruits whichever rookie is selected at that moment.
        ShopProductAcquiringBinding binding = new ShopProductAcquiringBinding(resourceAqcuiringProduct, () =>
        {
            this.RecruitTrooper(this.selectedSoldierData.Id);
        });
        binding.Execute();
    }
    private void ShowCreateSoldierPopup()
    {
        string headerText = Loc.GetTranslation("PopupConfirm", "BuyRecruitTitle");
        string bodyFormated = Loc.GetTranslation("PopupConfirm", "BuyRecruitMessage");
        string body = string.Format(bodyFormated, this.selectedSoldierData.FullName);
        PopupManager.ShowPriceConfirmationDialog(headerText, body, Price.FromMoney(this.selectedSoldierData.Price), this.OnCreateSoldierPopupClosed, PopupIcon.Alert, false);
    }

    private void OnCreateSoldierPopupClosed(DialogResult result)
    {
        // Any result other than Yes leaves the rookie unrecruited.
        if (result == DialogResult.Yes)
        {
            this.RecruitTrooper(this.selectedSoldierData.Id);
        }
    }

    private void NavigateToCommandCenter()
    {
        this.ScreensController.HideCurrentScreen();
        // Attached before NavigateTo so the arrival is caught; CameraManager_CameraAnchored
        // removes it and opens RoomScreen.
        this.MilitaryBaseCameraManager.CameraAnchored += this.CameraManager_CameraAnchored;
        this.screenToShowAfterNavigation = typeof(RoomScreen);
        CameraAnchor anchor = this.MilitaryBaseCameraManager.GetAnchor(MilitaryBaseCameraAnchorId.CommandCenter);
        CommandCenterCameraSettings.Instance.SetupCameraAnchor(anchor, CommandCenterCameraSettings.RoomCameraPosition.Default);
        this.MilitaryBaseCameraManager.NavigateTo(anchor);

        this.soldierCreationController.DeselectAll();
    }

    private void NavigateToSoldier(Soldier soldier)
    {
        SoldierSlotsController.Instance.UpdateSlots();
        this.slotsNavigationController.FocusOnSoldier(soldier, false, false);
        this.soldierCreationController.DeselectAll();
    }

    private void RecruitTrooper(int soldierId)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        this.recruitmentField.RecruitTrooper(soldierId);
    }

    private IEnumerator WaitAndNavigate(Soldier soldier)
    {
        // Waits one frame after the screen is hidden. Then, with more than one soldier, the camera
        // focuses on the new soldier through slot navigation; otherwise it goes to the command
        // center.
        yield return null;
        if (army.Soldiers.Length > 1)
        {
            NavigateToSoldier(soldier);
        }
        else
        {
            this.NavigateToCommandCenter();
        }
    }

    private void ShowSkillInfoPopup(Skill skill)
    {
        PopupManager.ShowSkillInfo(skill, false, null);
    }

    private void SoldierCreationController_SlotSelected(SoldierCreationData rookie)
    {
        this.selectedSoldierData = rookie;
        this.view.UpdateView(rookie);
    }

    private void View_RecruitButtonClick()
    {
        Money soldierPrice = this.selectedSoldierData.Price;

        // A full warehouse shows a hint instead; at 18 or more soldiers a different hint is used
        // than below that count.
        if (army.Soldiers.Length < warehouse.Capacity)
        {
            Money resourcesMoney = resources.Money;
            if (resourcesMoney.IsEnough(soldierPrice))
            {
                this.ShowCreateSoldierPopup();
                return;
            }

            // Money fell short, and the shortfall in the Virtual part picks the offer. A price of
            // 500 against a balance of 320 gives 180, offered as a cash purchase. If Virtual
            // already covers the price, the gold shop opens instead.
            int exceedingCash = soldierPrice.Virtual - resourcesMoney.Virtual;

            if (exceedingCash > 0)
            {
                PopupManager.ShowBuyResourceOffer(PlayerResourceType.Cash, exceedingCash, this.ResourceBuyAcceptedHandler);
            }
            else
            {
                PopupManager.ShowEnterShopOffer(PlayerResourceType.Gold);
            }
        }
        else
        {
            string hintID = army.Soldiers.Length >= 18 ? "Hint5" : "Hint4";
            UIHintController.Instance.ShowHint(Loc.GetTranslation("Hints", hintID), Color.white);
        }
    }

    private void View_BackButtonClick()
    {
        this.ScreensController.ShowScreen<RecruitmentFieldMenuScreen>();
    }

    private void View_SkillSelected(Skill skill)
    {
        this.ShowSkillInfoPopup(skill);
    }

    private void RecruitmentField_SoldierCreationSucceeded(Soldier soldier)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        this.ScreensController.HideCurrentScreen();

        StartCoroutine(WaitAndNavigate(soldier));

    }
    private void CameraManager_CameraAnchored(CameraAnchor anchor)
    {
        this.MilitaryBaseCameraManager.CameraAnchored -= this.CameraManager_CameraAnchored;
        this.ScreensController.ShowScreen(screenToShowAfterNavigation);
    }

    private void RecruitmentField_NewRookiesArrived()
    {
        // A new batch of rookies closes any open popup, such as a pending recruit confirmation,
        // and returns to the recruitment field menu.
        PopupManager.HideActivePopups();
        this.ScreensController.ShowScreen<RecruitmentFieldMenuScreen>();
    }

    private void Resources_MoneyUpdated(MoneyEventArgs args)
    {
        // Redraws the selected rookie so the view reflects the new balance.
        this.view.UpdateView(this.selectedSoldierData);
    }
}
