using System;
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Base class for region and player shop presenters.
/// Manages shops scroll list of shop items and contains common methods.
/// </summary>
public abstract class ShopViewPresenter : MonoBehaviour
{
    [SerializeField]
    protected UIScrollView draggablePanel;

    [SerializeField]
    protected UIScrollBar scrollListPositionProvider;

    [SerializeField]
    protected UIGrid listGrid;

    [SerializeField]
    protected Transform poolPivot;

    [SerializeField]
    protected GameObject itemViewPrefab;

    [SerializeField]
    protected GameObject[] additionalPrefabs;

    [SerializeField]
    protected BoxCollider screenBlockInputCollider;

    [SerializeField]
    protected Collider dragAreaCollider;

    protected GameConfigProvider configProvider;

    protected IHasMoney wallet;

    protected bool isInitialized;

    protected List<ShopItemView> shopItemsList;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected virtual void Awake()
    {
        configProvider = new GameConfigProvider();
        wallet = GameContext.Game.Player;

        // Disable pool pivot for case, if it was enabled in inspector
        poolPivot.gameObject.SetActive(false);
    }

    /// <summary>
    /// OnStart this instance.
    /// </summary>
    protected virtual void Start()
    {
        if (!isInitialized)
        {
            InitializeScrollList();
        }
    }

    /// <summary>
    /// Called when [current money updated].
    /// </summary>
    /// <param name="currentMoney">The current money.</param>
    protected void UpdatePriceLabels(Money currentMoney)
    {
        // update buy buttons labels color according to current money amount
        foreach (var item in shopItemsList)
        {
            // Each view reads the balance from the wallet; the currentMoney argument is not used.
            item.UpdatePriceColor(wallet);
        }
    }
    
    /// <summary>
    /// Initializes the scroll list.
    /// </summary>
    protected virtual void InitializeScrollList()
    {
        var productsList = GetProductsInfoSortedList();

        // Reuses the item views already under the grid, loading or pooling views so exactly one
        // view exists per product.
        InitializeShopItemViewsList(productsList.Count);

        for (int i = 0; i < productsList.Count; i++)
        {
            var item = shopItemsList[i];
            // The name prefix is zero-padded and offset by the additional prefabs, so views sort
            // after those entries by name; e.g. with two additional prefabs, product 0 becomes
            // "002_<name>".
            item.gameObject.name = string.Format("{0}_{1}", (i + additionalPrefabs.Length).ToString("D3"), productsList[i].Name);
            
            // Handlers are added on each initialization; isInitialized keeps Start from running
            // this a second time.
            item.ItemSelected += ShopItemView_ItemSelected;
            item.Initialize(productsList[i]);
        }

        isInitialized = true;
    }

    /// <summary>
    /// Initializes a shop view items list.
    /// </summary>
    /// <param name="numberOfItems">The number of items.</param>
    private void InitializeShopItemViewsList(int numberOfItems)
    {
        // Views already under the grid come first in the list, in the order
        // GetComponentsInChildren returns them.
        shopItemsList = new List<ShopItemView>(numberOfItems);

        var itemViewsCollection = listGrid.GetComponentsInChildren<ShopItemView>();
        shopItemsList.AddRange(itemViewsCollection);
        var exsistedItemsCount = itemViewsCollection.Length;

        // Missing views are loaded (pool first, then new instances); surplus views are moved under
        // the inactive pool pivot rather than destroyed.
        if (exsistedItemsCount < numberOfItems)
        {
            Logger.LogWarning(string.Format(@"Not enough items in the scroll list. Load {0} item view.", numberOfItems - exsistedItemsCount), "UI");
            var collection = this.LoadItems(numberOfItems - exsistedItemsCount);
            shopItemsList.AddRange(collection);
        }
        else
        {
            var extraItemsCount = exsistedItemsCount - numberOfItems;
            if (extraItemsCount > 0)
            {
                Logger.LogWarning(string.Format(@"There are {0} extra items in the shop's scroll list. Remove this items to pool.", extraItemsCount), "UI");
                for (int i = 0; i < extraItemsCount; i++)
                {
                    // Surplus views are always taken from the end of the list, so the first views
                    // found under the grid are kept.
                    var item = shopItemsList[shopItemsList.Count - 1];
                    shopItemsList.Remove(item);
                    item.gameObject.transform.parent = poolPivot.transform;
                }
            }
        }

        // Reposition runs after the list has changed so the grid lays out only the children it
        // still has.
        listGrid.Reposition();
    }

    /// <summary>
    /// Loads the items.
    /// </summary>
    /// <param name="count">The count.</param>
    /// <returns></returns>
    private IEnumerable<ShopItemView> LoadItems(int count)
    {
        // The returned array always holds exactly count views: pooled views first, then new
        // instances.
        var exsistedItems = new ShopItemView[count];

        // if we have items in pool, then take it.
        var itemsInPool = poolPivot.GetComponentsInChildren<ShopItemView>(true);
        var itemCountInPool = Mathf.Min(itemsInPool.Length, count);

        var itemCountToInstantiate = count - itemCountInPool;

        for (int index = 0; index < itemCountInPool; index++)
        {
            var takenItem = exsistedItems[index] = itemsInPool[index];
            var itemTransform = takenItem.transform;
            itemTransform.parent = listGrid.transform;
            // Each view starts one cell width past the existing items; e.g. with 3 existing items
            // and cellWidth 200, the first taken view is placed at x = 800.
            itemTransform.localPosition = new Vector3(listGrid.cellWidth * (shopItemsList.Count + index + 1), 0f, itemTransform.localPosition.z);
        }

        if (itemCountToInstantiate > 0)
        {
            for (int index = 0; index < itemCountToInstantiate; index++)
            {
                var itemGo = NGUITools.AddChild(listGrid.gameObject, this.itemViewPrefab);
                var itemView = itemGo.GetComponent<ShopItemView>();
                var itemTransform = itemView.transform;
                itemTransform.localPosition = new Vector3(listGrid.cellWidth * (shopItemsList.Count + index + 1), 0f, itemTransform.localPosition.z);
                exsistedItems[itemCountInPool + index] = itemView;
            }
        }

        Debug.LogWarning(string.Format(@"Not enough items. Take {0} from pool and instantiate {1} items.", itemCountInPool, itemCountToInstantiate));
        return exsistedItems;
    }

    /// <summary>
    /// Shows the confirmation popup.
    /// </summary>
    /// <param name="productInfo">The product information.</param>
    /// <param name="popupTitle">The popup title.</param>
    /// <param name="popupIcon">The popup icon.</param>
    /// <param name="messageTemplate">The confirmation popup message template.</param>
    protected void ShowConfirmationPopup(ShopProductInfo productInfo, string popupTitle, PopupIcon popupIcon, string messageTemplate)
    {
        // The purchase runs only when the popup closes with Ok; any other result drops it.
        Action<DialogResult> showPopupCompleteAction = (DialogResult result) =>
        {
            if (result == DialogResult.Ok)
            {
                this.ProcessConfirmPopup(productInfo);
            }
        };

        var itemName = productInfo.Name;
        var priceText = productInfo.PriceText;
        // The template takes the product name as {0} and the price text as {1}.
        var message = string.Format(messageTemplate, itemName, priceText);
        var confirmPopup = PopupManager.GetInstance<PopupConfirm>();
        confirmPopup.Setup(popupTitle, message, productInfo.Price.InGameCurrency, showPopupCompleteAction, popupIcon, false);
        confirmPopup.Show();
    }

    /// <summary>
    /// Handles the ItemSelected event of the ShopItemView.
    /// </summary>
    /// <param name="productInfo">The product info.</param>
    protected abstract void ShopItemView_ItemSelected(ShopProductInfo productInfo);


    /// <summary>
    /// Gets the products information list.
    /// </summary>
    /// <returns>List of products info.</returns>
    protected abstract List<ShopProductInfo> GetProductsInfoSortedList();

    /// <summary>
    /// Processes the confirm popup.
    /// </summary>
    /// <param name="productInfo">The product information.</param>
    protected abstract void ProcessConfirmPopup(ShopProductInfo productInfo);

    /// <summary>
    /// Shows the go to shop popup.
    /// </summary>
    protected virtual void ShowGoToShopPopup(PlayerResourceType goToShopReason)
    {
        var popup = PopupManager.GetInstance<PopupEnterShop>();
        popup.Setup(goToShopReason);
        popup.ShopOpened += EnterShopPopup_ShopOpened;
        popup.Show();
    }

    /// <summary>
    /// EnterShopPopups the shop opened.
    /// </summary>
    /// <param name="resourceType">Type of the resource.</param>
    protected virtual void EnterShopPopup_ShopOpened(PlayerResourceType resourceType)
    {
        var popup = PopupManager.GetInstance<PopupEnterShop>();
        // The handler is removed on the first notification, so a handler added in
        // ShowGoToShopPopup runs at most once.
        popup.ShopOpened -= EnterShopPopup_ShopOpened;
    }
}
