using System;
using UnityEngine;

/// <summary>
/// Shows one shop product. A tap acquires the product when it can be acquired; otherwise the view
/// explains why not. Each kind of view shows one kind of product (CanShow).
/// </summary>
public abstract class ShopProductView : MonoBehaviour, IComparable<ShopProductView>
{
    /// <summary>
    /// Product pictures are read from Resources under this folder.
    /// </summary>
    private const string PICTURES_FOLDER = "ShopProducts/";

    [SerializeField]
    [Tooltip("Label, showing the price of the product.")]
    private UILabel priceLabel;

    [SerializeField]
    [Tooltip("Colour of the price when the product can be acquired.")]
    private Color availablePriceColor = Color.white;

    [SerializeField]
    [Tooltip("Colour of the price when the product cannot be acquired.")]
    private Color unavailablePriceColor = Color.red;

    public ShopProduct Product { get; private set; }

    /// <summary>
    /// Loads the picture into the texture; with makePixelPerfect the texture takes the picture's
    /// native size.
    /// </summary>
    public static void SetPictureForSprite(UITexture texture, string pictureName, bool makePixelPerfect = false)
    {
        texture.mainTexture = Resources.Load(PICTURES_FOLDER + pictureName) as Texture;

        if (makePixelPerfect)
        {
            texture.MakePixelPerfect();
        }
    }

    public static void SetWidgetsColor(GameObject go, Color color)
    {
        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            widget.color = color;
        }
    }

    public virtual void Initialize(ShopProduct product)
    {
        Product = product;
        UpdateView();
    }

    public abstract bool CanShow(Type productType);

    /// <summary>
    /// Views that do not order themselves against another view keep their places.
    /// </summary>
    public virtual int CompareTo(ShopProductView other)
    {
        return 0;
    }

    public virtual void UpdateView()
    {
        UpdatePriceLabel();
    }

    public virtual void UpdatePriceLabel()
    {
        SetPriceText(Product.FormatedPrice);
        SetPriceColor(Product.CanAcquire());
    }

    protected abstract void OnAcquiringAvailable();

    protected abstract void OnAcquiringUnavailable();

    /// <summary>
    /// Acquires the product, with the progress HUD shown until the outcome; the view is updated
    /// after a success.
    /// </summary>
    protected void Acquire()
    {
        var acquiringBinding = new ShopProductAcquiringBinding(Product, UpdateView);
        acquiringBinding.Execute();
    }

    /// <summary>
    /// Called when the player confirms the acquiring in the confirmation popup.
    /// </summary>
    protected virtual void OnAcquireConfirmed()
    {
        Acquire();
    }

    protected void SetPriceText(string text)
    {
        priceLabel.text = text;
    }

    protected void SetPriceColor(bool isAcquiringAvailable)
    {
        priceLabel.color = isAcquiringAvailable ? availablePriceColor : unavailablePriceColor;
    }

    protected void ShowAcquireConfirmationPopup(string title, PopupIcon icon, string message)
    {
        var confirmPopup = PopupManager.GetInstance<PopupConfirm>();
        confirmPopup.Setup(title, message, Product.Price.InGameCurrency, ConfirmationPopup_Closed, icon, false);
        confirmPopup.Show();
    }

    protected void ShowGoToShopPopup(PlayerResourceType resource)
    {
        PopupManager.ShowEnterShopOffer(resource);
    }

    protected void ShowBuyResourcePopup(PlayerResourceType resource, int amount, Action<BuyResourceAcceptedEventArgs> resourceBuyAccepted)
    {
        PopupManager.ShowBuyResourceOffer(resource, amount, resourceBuyAccepted);
    }

    /// <summary>
    /// NGUI sends OnClick to the tapped object.
    /// </summary>
    private void OnClick()
    {
        if (Product.CanAcquire())
        {
            OnAcquiringAvailable();
        }
        else
        {
            OnAcquiringUnavailable();
        }
    }

    private void ConfirmationPopup_Closed(DialogResult result)
    {
        if (result == DialogResult.Ok)
        {
            OnAcquireConfirmed();
        }
    }
}
