/*
 * Runs the resource shop list, which holds in-app gold purchases, then cash products, then star
 * (skill point) products, plus optional social group items added while the player is logged in to
 * VK. The base presenter builds the list from GetProductsInfoSortedList; this class adds VK items,
 * refreshes cash amounts that depend on the player's daily income, and scrolls the list to a
 * requested resource type with an iTween value tween. Item selection either starts an in-app
 * purchase, blocking input until the shop reports success, or asks for confirmation before
 * spending in-game money. Shop, finger and authorization events are subscribed in OnEnable and
 * removed in OnDisable, which also stops any running scroll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class ResourceShopViewPresenter : ShopViewPresenter
{
    /// <summary>
    /// Seconds a tween takes to cover the full scroll range from 0 to 1; shorter distances take
    /// proportionally less time.
    /// </summary>
    private const float TIME_TO_SCROLL_THROUGH_WHOLE_LIST = 3f;
    private const string SCROLLING_TWEEN_NAME = "ScrollList";
    private Shop shop;
    /// <summary>
    /// Scroll-position step between neighbouring cells in the 0 to 1 range, computed in
    /// InitializeScrollList.
    /// </summary>
    private float amountOfScrollToBetweenItems;
    /// <summary>
    /// Social group items currently added to the grid; created in InitializeScrollList, so it is
    /// null until the list has been initialized.
    /// </summary>
    private List<ShopAdditionalItemView> additionalsItems;

    private int DayIncomeCash
    {
        // Daily income rounded to the nearest whole number; it determines the cash content of cash
        // products.
        get { return Mathf.RoundToInt(GameContext.Game.Player.StrongBox.DayIncomeCash); }
    }

    private bool IsPurchaseHasBeenMade
    {
        get { return GameContext.Game.Player.IAPCount > 0; }
    }

    private SocialConnections SocialConnections
    {
        get { return GameContext.Game.Player.SocialConnections; }
    }

    private AuthorizationController AuthorizationController
    {
        get { return GameContext.Game.AuthorizationController; }
    }

    protected override void Awake()
    {
        base.Awake();
        this.shop = GameContext.Game.Shop;
    }

    protected override void Start()
    {
        base.Start();

        // Price labels can only be refreshed once the base presenter has built the list.
        if (this.isInitialized)
        {
            UpdatePriceLabels(this.wallet.Money);
        }
    }

    private void OnEnable()
    {
        this.shop.InAppPurchaseSucceded += Shop_InAppPurchaseSucceded;
        this.shop.ResourceAquired += Shop_ResourceAquired;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        this.AuthorizationController.VkConnectSuccessful += AuthorizationController_VkConnectSuccessful;
        this.AuthorizationController.VkLoggedOut += AuthorizationController_VkLoggedOut;
        // Re-checking on every enable drops or restores VK group items if the login state changed
        // while the shop was hidden.
        CheckAdditionalItems();
    }

    private void OnDisable()
    {
        this.shop.InAppPurchaseSucceded -= Shop_InAppPurchaseSucceded;
        this.shop.ResourceAquired -= Shop_ResourceAquired;
        this.AuthorizationController.VkConnectSuccessful -= AuthorizationController_VkConnectSuccessful;
        this.AuthorizationController.VkLoggedOut -= AuthorizationController_VkLoggedOut;
        // Stops any scroll tween so it cannot keep driving the list while the shop is hidden.
        iTween.StopByName(gameObject, SCROLLING_TWEEN_NAME);
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
    }

    public void ScrollTo(PlayerResourceType resourceType, bool instantly)
    {
        // Scrolling may be requested before the list was built, so it is built here on demand.
        if (!this.isInitialized)
        {
            InitializeScrollList();
        }

        UpdatePriceLabels(this.wallet.Money);
        UpdateProductsContents();

        var itemIsOnTheList = IsShopHasItem(resourceType);
        // A resource type that has no item falls back to position 0.
        var positionToScrollTo = itemIsOnTheList ? GetPositionToScrollTo(resourceType) : 0f;

        // Already at the target position, so neither a jump nor a tween is needed.
        if (Mathf.Approximately(positionToScrollTo, this.scrollListPositionProvider.value))
        {
            return;
        }

        if (instantly)
        {
            this.scrollListPositionProvider.value = positionToScrollTo;
        }
        else if (itemIsOnTheList)
        {
            // A running scroll is stopped before a new one is queued, so two tweens never drive
            // the position at once.
            iTween.StopByName(gameObject, SCROLLING_TWEEN_NAME);
            StartCoroutine(WaitAndScroll(positionToScrollTo));
        }
    }

    /// <summary>
    /// Cash amounts depend on the current daily income, so the cash items are re-initialized with
    /// fresh product info before each scroll.
    /// </summary>
    private void UpdateProductsContents()
    {
        var configProducts = this.configProvider.GetShopProducts();
        var sortedProductsList = GetSortedListOfConcreteProducts(configProducts, ProductType.Money);

        foreach (var product in sortedProductsList)
        {
            var item = GetItem(product.Id);
            var productInfo = GetProductInfo(product);
            item.Initialize(productInfo);
        }
    }

    private ShopItemView GetItem(string id)
    {
        foreach (var item in this.shopItemsList)
        {
            // Every item's ProductInfo is cast to ResourceProductInfo, so the list is expected to
            // hold only resource product items.
            var productInfo = (ResourceProductInfo) item.ProductInfo;
            if (productInfo.ProductId == id)
            {
                return item;
            }
        }

        throw new ArgumentException(string.Format("There is no item with id {0} in the resources shop.", id));
    }

    private bool IsShopHasItem(PlayerResourceType resourceType)
    {
        var numberOfItems = this.shopItemsList.Count;
        for (var i = 0; i < numberOfItems; i++)
        {
            var item = (ShopProductItemView) this.shopItemsList[i];
            if (resourceType == item.ResourceType)
            {
                return true;
            }
        }

        return false;
    }

    protected override void InitializeScrollList()
    {
        base.InitializeScrollList();
        this.additionalsItems = new List<ShopAdditionalItemView>();
        AddNotJoinedVkGroups();
        // Child count includes the VK items just added. For example, 10 cells 200 wide with a
        // 1000-wide clip region give a scrollable width of 1000 and a step of 0.2 per cell. When
        // every cell fits inside the clip region, the divisor is zero or negative and Clamp01
        // turns the step into 1 or 0.
        var numberOfCells = this.listGrid.transform.childCount;
        var clipRegion = this.draggablePanel.panel.finalClipRegion.z;
        var cellWidth = this.listGrid.cellWidth;
        var panelWidth = cellWidth*numberOfCells - clipRegion;
        this.amountOfScrollToBetweenItems = Mathf.Clamp01(cellWidth/panelWidth);
    }

    private void CheckAdditionalItems()
    {
        if (isInitialized)
        {
            // Stale VK items are removed first; new ones are added only when none remain, so a
            // partly filled set is not topped up here.
            RemoveVKGroups();
            if (this.additionalsItems.Count == 0)
            {
                AddNotJoinedVkGroups();
            }
        }
    }

    private void AddNotJoinedVkGroups()
    {
        if (SocialConnections.IsLoggedInVK)
        {
            var config = new GameConfigProvider();
            var groupIds = config.GetGroupsToJoin();

            // Each additional prefab is paired with the group id at the same index, so the
            // configured group list must have at least as many entries as there are prefabs.
            for (var i = 0; i < additionalPrefabs.Length; i++)
            {
                if (this.SocialConnections.CanJoinVkGroup(groupIds[i]))
                {
                    GameObject leafletObject = NGUITools.AddChild(this.listGrid.gameObject, additionalPrefabs[i]);
                    var addLeafletBehaviour = leafletObject.GetComponent<ShopAdditionalItemView>();
                    Transform leafletTransform = addLeafletBehaviour.transform;
                    leafletTransform.parent = this.listGrid.transform;
                    // Names get a three-digit prefix from the prefab index, for example
                    // 002_Social_Item.
                    addLeafletBehaviour.transform.name = string.Format("{0}_{1}", i.ToString("D3"), "Social_Item");
                    addLeafletBehaviour.Initialize(groupIds[i]);
                    this.additionalsItems.Add(addLeafletBehaviour);
                }
            }

            // The grid is repositioned once, after all new children are added, to lay them out.
            this.listGrid.Reposition();
        }
    }

    private void RemoveVKGroups()
    {
        for (var i = 0; i < this.additionalsItems.Count; i++)
        {
            ShopAdditionalItemView addItem = this.additionalsItems[i];
            // Removes an item when the player is logged out of VK or can no longer join its group.
            if (!SocialConnections.IsLoggedInVK || !this.SocialConnections.CanJoinVkGroup(addItem.GroupId))
            {
                this.additionalsItems.Remove(addItem);
                // Stepping the index back after a removal makes the next iteration read the
                // element that shifted into this position.
                i--;
                Destroy(addItem.gameObject);
            }
        }
    }

    private float GetPositionToScrollTo(PlayerResourceType resourceType)
    {
        var numberOfItems = this.shopItemsList.Count;
        for (var i = 0; i < numberOfItems; i++)
        {
            var item = (ShopProductItemView) this.shopItemsList[i];
            if (resourceType == item.ResourceType)
            {
                // Position grows linearly with the item index; with a step of 0.2, the item at
                // index 3 maps to 0.6, and anything past 1 is clamped to the end.
                return Mathf.Clamp01(i*this.amountOfScrollToBetweenItems);
            }
        }

        throw new ArgumentException(string.Format(
            "There is no any item with the resource type {0} in the shop's scroll list.", resourceType));
    }

    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        Ray ray = UICamera.currentCamera.camera.ScreenPointToRay(fingerPos);
        // A touch that lands on the drag area stops the automatic scroll, so the player's drag
        // takes over.
        if (this.dragAreaCollider.bounds.IntersectRay(ray))
        {
            iTween.StopByName(gameObject, SCROLLING_TWEEN_NAME);
        }
    }

    private void AuthorizationController_VkLoggedOut(LogoutEventArgs obj)
    {
        CheckAdditionalItems();
    }

    private void AuthorizationController_VkConnectSuccessful()
    {
        CheckAdditionalItems();
    }

    /// <summary>
    /// Called by iTween through the "onupdate" name set in WaitAndScroll; it writes each tweened
    /// value into the list position.
    /// </summary>
    private void OnTweenScrollListPosition(float value)
    {
        this.scrollListPositionProvider.value = value;
    }

    private IEnumerator WaitAndScroll(float position)
    {
        // Waits one frame before reading the current position that the tween starts from.
        yield return null;
        var currentListPosition = this.scrollListPositionProvider.value;
        // Duration scales with distance; moving from 0.2 to 0.8 takes 0.6 × 3 = 1.8 seconds.
        var scrollTime = Mathf.Abs(position - currentListPosition)*TIME_TO_SCROLL_THROUGH_WHOLE_LIST;

        var tweenHash = new Hashtable();
        tweenHash.Add("name", SCROLLING_TWEEN_NAME);
        tweenHash.Add("from", currentListPosition);
        tweenHash.Add("to", position);
        tweenHash.Add("time", scrollTime);
        tweenHash.Add("easetype", iTween.EaseType.easeOutExpo);
        tweenHash.Add("onupdate", "OnTweenScrollListPosition");
        tweenHash.Add("onupdatetarget", gameObject);
        tweenHash.Add("oncompletetarget", gameObject);

        iTween.ValueTo(gameObject, tweenHash);
    }

    protected override List<ShopProductInfo> GetProductsInfoSortedList()
    {
        try
        {
            var purchasesList = this.shop.PurchasesData;
            var productsList = this.configProvider.GetShopProducts();
            var cashList = GetSortedListOfConcreteProducts(productsList, ProductType.Money);
            var resourceList = GetSortedListOfConcreteProducts(productsList, ProductType.SkillPoints);
            var sortedList = GetProductsInfoSortedList(purchasesList, cashList, resourceList);
            return sortedList;
        }
        catch (NullReferenceException exception)
        {
            // Records which of the shop and config provider is null together with the stack trace,
            // then rethrows the original exception.
            string message = string.Format("Is Shop null: {0}, is config null: {1}.", this.shop == null,
                this.configProvider == null);
            AnalyticLogger.LogException(message, exception.StackTrace);
            throw;
        }
    }

    private List<ShopProductInfo> GetProductsInfoSortedList(List<PurchaseRepresentationData> purchasesData,
        params IEnumerable<ResourceProduct>[] products)
    {
        var hasPurchases = purchasesData != null && purchasesData.Count > 0;
        var sizeProductList = hasPurchases ? purchasesData.Count : 0;

        // Capacity is sized for the purchases only; the product lists that follow grow the list as
        // needed.
        var productList = new List<ResourceProductInfo>(sizeProductList);

        if (hasPurchases)
        {
            IEnumerable<ResourceProductInfo> purchasesList = GetSortedListOfPurchases(purchasesData,
                this.IsPurchaseHasBeenMade);
            productList.AddRange(purchasesList);
        }

        // Products are appended in argument order after the purchases, so the list shows gold
        // purchases, then cash products, then star products.
        foreach (var list in products)
        {
            foreach (var product in list)
            {
                var productInfo = GetProductInfo(product);
                productList.Add(productInfo);
            }
        }

        return productList.ConvertAll(product => (ShopProductInfo) product);
    }

    private IEnumerable<ResourceProductInfo> GetSortedListOfPurchases(IEnumerable<PurchaseRepresentationData> purchasesData,
        bool isPurchaseHasBeenMade)
    {
        var list = new List<ResourceProductInfo>();

        foreach (var purchaseData in purchasesData)
        {
            var inAppPurchase = this.configProvider.GetPurchase(purchaseData.Id);
            var product = GetProductInfo(purchaseData, inAppPurchase);
            list.Add(product);
        }

        var numberOfPurchases = list.Count;
        // Before any in-app purchase the comparison orders by ascending USD price; after at least
        // one, by descending USD price.
        Comparison<ResourceProductInfo> compare = GetPurchasesSortDeligate(isPurchaseHasBeenMade);
        list.Sort(compare);

        if (numberOfPurchases > 0)
        {
            // Removes the last entry after sorting, which is the most expensive purchase before
            // any purchase and the cheapest afterwards; a single purchase leaves an empty list.
            list.RemoveAt(numberOfPurchases - 1);
        }

        return list;
    }

    private Comparison<ResourceProductInfo> GetPurchasesSortDeligate(bool isPurchaseHasBeenMade)
    {
        Comparison<ResourceProductInfo> sortFromTheBiggestPrice = (p1, p2) => p1.Price.USDPrice.CompareTo(p2.Price.USDPrice);
        Comparison<ResourceProductInfo> sortFromTheSmallestPrice = (p1, p2) => p2.Price.USDPrice.CompareTo(p1.Price.USDPrice);

        return isPurchaseHasBeenMade ? sortFromTheSmallestPrice : sortFromTheBiggestPrice;
    }

    private IEnumerable<ResourceProduct> GetSortedListOfConcreteProducts(ICollection<ResourceProduct> productsList, ProductType productType)
    {
        var list = new List<ResourceProduct>(productsList.Count);

        foreach (var product in productsList)
        {
            if (product.Type == productType)
            {
                list.Add(product);
            }
        }

        // Filtered products are ordered by ascending real price.
        list.Sort((p1, p2) => p1.Price.Real.CompareTo(p2.Price.Real));
        return list;
    }

    private ResourceProductInfo GetProductInfo(ResourceProduct product)
    {
        var productName = Loc.GetTranslation("ProductInfo", product.Name);
        var productId = product.Id;
        var animatedString = string.Empty;
        var money = product.Price;
        var price = new Price(money.Real, money.Virtual);

        // Product types other than Money and SkillPoints keep the Gold resource type and an empty
        // animated string.
        var resourceType = PlayerResourceType.Gold;
        switch (product.Type)
        {
            case ProductType.Money:
                resourceType = PlayerResourceType.Cash;
                // Cash content is computed from the product and the player's rounded daily income,
                // so the same product can grant different amounts over time.
                var productCash = (Money) this.configProvider.GetProductContent(product, this.DayIncomeCash);
                var formattedCash = FormatNumberWithDelimiters.GetFormatedLongInteger(productCash.Virtual, ',', 3);
                animatedString = string.Format(Loc.GetTranslation("ProductInfo", "{0} cash"), formattedCash);
                break;

            case ProductType.SkillPoints:
                resourceType = PlayerResourceType.SkillPoints;
                // For star products, the star count is the product's Data value.
                var formattedStars = FormatNumberWithDelimiters.GetFormatedLongInteger((long) product.Data, ',', 3);
                animatedString = string.Format(Loc.GetTranslation("ProductInfo", "{0} stars"), formattedStars);
                break;
        }

        var realCoinsPriceString = FormatNumberWithDelimiters.GetFormatedLongInteger(money.Real, ',', 3);
        // The last argument marks the entry as bought with in-game money, not as an in-app
        // purchase.
        var info = new ResourceProductInfo(productId, resourceType, productName, animatedString, price, realCoinsPriceString, false);
        return info;
    }

    private ResourceProductInfo GetProductInfo(PurchaseRepresentationData purchaseData, InAppPurchase inAppPurchase)
    {
        // In-app purchases are represented as gold: the gold content goes into the real part and
        // the virtual part is 0.
        var money = new Money(inAppPurchase.GoldContent, 0);
        var productName = purchaseData.Title;
        var productId = purchaseData.Id;
        var formattedCoins = FormatNumberWithDelimiters.GetFormatedLongInteger(money.Real, ',', 3);
        var price = new Price(inAppPurchase.PriceUSD);
        var animatedStringTemplate = Loc.GetTranslation("ProductInfo", "{0} coins");
        var animatedString = string.Format(animatedStringTemplate, formattedCoins);
        // The displayed price is the formatted price string from the purchase data, not a number
        // formatted here.
        var realMoneyPriceString = purchaseData.FormatedPrice;
        return new ResourceProductInfo(productId, PlayerResourceType.Gold, productName, animatedString, price,
            realMoneyPriceString, true);
    }

    protected override void ShopItemView_ItemSelected(ShopProductInfo info)
    {
        var productInfo = (ResourceProductInfo) info;
        Logger.Log(string.Format("Selected item {0}, Type is {1}", productInfo.ProductId, productInfo.Resource),
            "UNGROUPED");

        if (productInfo.IsInAppPurchase)
        {
            // The input-blocking collider stays on until Shop_InAppPurchaseSucceded turns it off.
            this.screenBlockInputCollider.enabled = true;
            this.shop.MakePurchase(productInfo.ProductId);
        }
        else
        {
            var price = productInfo.Price.InGameCurrency;
            // Spending in-game currency first needs confirmation; the purchase itself happens in
            // ProcessConfirmPopup.
            if (this.wallet.Money.IsEnough(price))
            {
                string popupTitle = string.Empty;
                PopupIcon popupIcon = PopupIcon.Alert;
                // Gold, and any other type, keeps the empty title and the alert icon.
                switch (productInfo.Resource)
                {
                    case PlayerResourceType.Cash:
                        popupTitle = Loc.GetTranslation("PopupConfirm", "BuyCashTitle");
                        popupIcon = PopupIcon.Cash;
                        break;
                    case PlayerResourceType.SkillPoints:
                        popupTitle = Loc.GetTranslation("PopupConfirm", "BuyStarsTitle");
                        popupIcon = PopupIcon.SkillPoints;
                        break;
                }

                var popupMessage = Loc.GetTranslation("PopupConfirm", "ResourceBuyMessage");
                ShowConfirmationPopup(productInfo, popupTitle, popupIcon, popupMessage);
            }
            else
            {
                // When the wallet is short, the player is pointed to the gold part of the shop.
                ShowGoToShopPopup(PlayerResourceType.Gold);
            }
        }
    }

    private void Shop_InAppPurchaseSucceded()
    {
        Logger.Log(string.Format("In-app purchase succeeded. Update price labels."), "UI");
        // Refreshing the labels and releasing the input block ends the purchase started in
        // ShopItemView_ItemSelected.
        UpdatePriceLabels(this.wallet.Money);
        this.screenBlockInputCollider.enabled = false;
    }

    private void Shop_ResourceAquired()
    {
        Logger.Log(string.Format("Product purchase succeeded. Update price labels."), "UI");
        UpdatePriceLabels(this.wallet.Money);
    }

    protected override void EnterShopPopup_ShopOpened(PlayerResourceType resourceType)
    {
        // The base handler runs before the list is scrolled to the requested type and its labels
        // are refreshed.
        base.EnterShopPopup_ShopOpened(resourceType);
        ScrollTo(resourceType, false);
        UpdatePriceLabels(this.wallet.Money);
    }

    protected override void ProcessConfirmPopup(ShopProductInfo productInfo)
    {
        // Runs only after the player confirms the popup shown in ShopItemView_ItemSelected.
        this.shop.BuyProduct(((ResourceProductInfo) productInfo).ProductId);
    }
}
