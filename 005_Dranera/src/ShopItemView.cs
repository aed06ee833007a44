/*
 * Base view for one shop entry. Initialize stores the product info and then calls the virtual
 * SetupView, so subclasses must set their own fields before they call base. The price colour
 * compares the wallet with the in-game price, and a click raises ItemSelected with the product
 * info for the owning presenter.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class ShopItemView : UIWidgetContainer
{
    [SerializeField]
    protected UILabel priceLabel;

    [SerializeField]
    protected UILabel nameLabel;

    [SerializeField]
    protected UILabel contentLabel;

    [SerializeField]
    protected UISprite productPicture;

    [SerializeField]
    protected GameObject productBackground;

    [SerializeField]
    protected Color defaultPriceColor;

    [SerializeField]
    protected Color notEnoughMoneyPriceColor;

    public event Action<ShopProductInfo> ItemSelected;

    public ShopProductInfo ProductInfo { get; private set; }

    public virtual void Initialize(ShopProductInfo productInfo)
    {
        this.ProductInfo = productInfo;
        this.SetupView();
    }

    public virtual void UpdatePriceColor(IHasMoney wallet)
    {
        // In-app purchase items keep their label colour; only in-game prices are checked against
        // the wallet.
        if (!ProductInfo.IsInAppPurchase)
        {            
            var money = wallet.Money;
            Color priceColor = money.IsEnough(ProductInfo.Price.InGameCurrency) ? this.defaultPriceColor : this.notEnoughMoneyPriceColor;
            priceLabel.color = priceColor;
        }
    }

    protected virtual void SetupView()
    {
        nameLabel.text = this.ProductInfo.Name;
        contentLabel.text = this.ProductInfo.ContentDescription;
        priceLabel.text = this.ProductInfo.PriceText;
    }

    protected void SetWidgetsColor(GameObject go, Color color)
    {
        // Only active child widgets are recoloured, because inactive ones are not included in this
        // search.
        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            widget.color = color;
        }
    }

    /// <summary>
    /// Called when [click].
    /// </summary>
    protected virtual void OnClick()
    {
        this.OnItemSelected(this.ProductInfo);
    }
    
    protected void OnItemSelected(ShopProductInfo productInfo)
    {
        // Copying the delegate to a local keeps the null check and the call on the same handler
        // list.
        Action<ShopProductInfo> handler = this.ItemSelected;
        if (handler != null)
        {
            handler(productInfo);
        }
    }
}
