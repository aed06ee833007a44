/*
 * Shop screen that sells room improvements for in-game money. The product list gathers the
 * improvements configured for every RoomName value, drops the invisible ones and orders them by
 * the player rank needed to upgrade. Selecting an item either asks for confirmation, offers to buy
 * the missing cash, or sends the player to the gold shop; a confirmed or refilled purchase calls
 * Upgrade on the improvement. Price labels follow the player's money, and the list is rebuilt on
 * enable and on profile updates. Each frame, Update polls the resources shop popup to hide this
 * panel and camera while it is open and to show them when it closes.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

public class ImprovementShopViewPresenter : ShopViewPresenter
{
    [SerializeField]
    private UIPanel viewPanel;
    [SerializeField]
    private Camera shopCamera;
    /// <summary>
    /// Fetched in Start; Update reads it every frame, and Unity runs Start before the first Update.
    /// </summary>
    private Popup shopPopup;
    /// <summary>
    /// Popup state from the previous frame; comparing against it makes the open and close handlers
    /// fire once per change instead of every frame.
    /// </summary>
    private bool wasResourcesShopActive;
    private Player player;
    private Game game;

    protected override void Awake()
    {
        base.Awake();
        game = GameContext.Game;
        player = game.Player;
        player.MoneyUpdated += Player_MoneyUpdated;
    }

    protected override void Start()
    {
        shopPopup = PopupManager.GetInstance<ShopPopup>();
    }

    protected void Update()
    {
        var popupIsActive = shopPopup.IsActive;
        if (popupIsActive && !wasResourcesShopActive)
        {
            OnResourcesShopOpened();
        }
        else if (!popupIsActive && wasResourcesShopActive)
        {
            OnResourcesShopClosed();
        }
        wasResourcesShopActive = popupIsActive;
    }

    protected void OnEnable()
    {
        // Reset so that a popup already open when the screen is re-enabled counts as an opening on
        // the next Update and hides the panel.
        wasResourcesShopActive = false;
        game.ProfileUpdated += Game_ProfileUpdated;
        InitializeScrollList();
    }

    protected void OnDisable()
    {
        game.ProfileUpdated -= Game_ProfileUpdated;
        // Detaches each item view's selection handler while the screen is disabled.
        foreach (ShopItemView itemView in shopItemsList)
        {
            itemView.ItemSelected -= ShopItemView_ItemSelected;
        }
    }

    protected void OnDestroy()
    {
        player.MoneyUpdated -= Player_MoneyUpdated;
    }

    protected override void InitializeScrollList()
    {
        base.InitializeScrollList();
        // Price labels are refreshed only once the base initialization has set isInitialized.
        if (isInitialized)
        {
            UpdatePriceLabels(wallet.Money);
        }

        // Each rebuild scrolls the list back to the start.
        scrollListPositionProvider.value = 0;
    }
    protected override List<ShopProductInfo> GetProductsInfoSortedList()
    {
        List<RoomImprovementProductInfo> improvements = new List<RoomImprovementProductInfo>();
        // Enum.GetValues yields every RoomName value, so improvements from all rooms are collected
        // into one list.
        RoomName[] roomNames = (RoomName[])Enum.GetValues(typeof(Dranera.PocketTroopers.Common.RoomName));
        foreach (RoomName n in roomNames)
        {
            IEnumerable<RoomImprovementProductInfo> currentRoomImprovements = GetRoomUpgradesList(n);
            improvements.AddRange(currentRoomImprovements);
        }

        // Improvements whose IsVisible is false are never offered.
        improvements.RemoveAll(improvementInfo => !improvementInfo.Improvement.IsVisible);
        // List.Sort is not stable, so improvements with equal PlayerRankToUpgrade may not keep
        // their room order.
        improvements.Sort(GetSortDeligate());

        return improvements.ConvertAll(improvementInfo => (ShopProductInfo)improvementInfo);
    }

    protected override void ShopItemView_ItemSelected(ShopProductInfo productInfo)
    {
        Money productPrice = productInfo.Price.InGameCurrency;
        if (wallet.Money.IsEnough(productPrice))
        {
            string dissmisTitle = Loc.GetTranslation("PopupConfirm", "DissmisTitle");
            PopupIcon alert = PopupIcon.Alert;
            string message = Loc.GetTranslation("PopupConfirm", "DefaultBuyMessageCash");
            ShowConfirmationPopup(productInfo, dissmisTitle, alert, message);
        }
        else
        {
            Money availableMoney = wallet.Money;
            // Example: a price of 500 virtual against a wallet holding 300 gives a lack of 200, so
            // the popup offers 200 Cash. When virtual money is sufficient, the gold shop is
            // offered instead.
            int virtualMoneyLack = productPrice.Virtual - availableMoney.Virtual;
            if (virtualMoneyLack > 0)
            {
                ShowBuyResourcePopup(productInfo, PlayerResourceType.Cash, virtualMoneyLack);
            }
            else
            {
                ShowGoToShopPopup(PlayerResourceType.Gold);
            }
        }
    }

    protected override void ProcessConfirmPopup(ShopProductInfo productInfo)
    {
        RoomImprovementProductInfo pip = (RoomImprovementProductInfo)productInfo;
        pip.Improvement.Upgrade();
    }

    private void Show()
    {
        // Only the panel alpha and camera change; this component stays active, so Update keeps
        // polling and can restore the view when the popup closes.
        viewPanel.alpha = 1;
        shopCamera.enabled = true;
    }

    private void Hide()
    {
        viewPanel.alpha = 0;
        shopCamera.enabled = false;
    }

    private Comparison<RoomImprovementProductInfo> GetSortDeligate()
    {
        // Orders by PlayerRankToUpgrade, lowest first, and returns 0 for equal ranks.
        return (info1, info2) =>
        {
            if (info1.Improvement.PlayerRankToUpgrade > info2.Improvement.PlayerRankToUpgrade)
            {
                return 1;
            }
            if (info1.Improvement.PlayerRankToUpgrade < info2.Improvement.PlayerRankToUpgrade)
            {
                return -1;
            }
            return 0;
        };
    }

    private IEnumerable<RoomImprovementProductInfo> GetRoomUpgradesList(RoomName roomName)
    {
        IList<RoomImprovementConfig> improvementConfigs = configProvider.GetRoomImprovementConfigs(roomName);
        var improvementInfoList = new List<RoomImprovementProductInfo>();
        foreach (RoomImprovementConfig cfg in improvementConfigs)
        {
            var room = player.MilitaryBase.GetRoom(roomName);
            // Each config is matched by name to the improvement instance held by the player's room
            // in the military base.
            RoomImprovement improvement = room.GetImprovement(cfg.Name);
            var improvementInfo = new RoomImprovementProductInfo(improvement, cfg, false);
            improvementInfoList.Add(improvementInfo);
        }

        return improvementInfoList;

    }

    private void ShowBuyResourcePopup(ShopProductInfo productInfo, PlayerResourceType resource, int resourceLack)
    {
        PopupBuyResource popup = PopupManager.GetInstance<PopupBuyResource>();
        popup.Setup(
            resource,
            resourceLack,
            e => ResourceRefillPopupCloseEventHandler(e, productInfo));
        popup.Show();
    }

    private void ResourceRefillPopupCloseEventHandler(PopupBuyResourceClosedEventArgs e, ShopProductInfo productInfo)
    {
        // A declined refill ends the purchase. An accepted refill runs the processor, and once the
        // resource is refilled the improvement is upgraded directly, without another confirmation
        // popup.
        if (e.IsRefillResourceAccepted)
        {
            ResourceRefillProcessor processor = e.ResourceRefillProcessor;
            processor.SetResourceRefilledEventHandler(() => ProcessConfirmPopup(productInfo));
            processor.Execute();
        }
    }

    /// <summary>
    /// Any money change refreshes the price labels from the wallet.
    /// </summary>
    private void Player_MoneyUpdated(MoneyEventArgs e)
    {
        UpdatePriceLabels(wallet.Money);
    }

    private void Game_ProfileUpdated()
    {
        InitializeScrollList();
    }

    private void OnResourcesShopOpened()
    {
        Hide();
    }

    private void OnResourcesShopClosed()
    {
        Show();
    }
}
