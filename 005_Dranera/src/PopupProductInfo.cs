using UnityEngine;

/// <summary>
/// Tells what a shop product holds: its name as the caption, its content and its price.
/// </summary>
public sealed class PopupProductInfo : Popup
{
    [SerializeField]
    private UILabel contentLabel;

    [SerializeField]
    private UILabel priceLabel;

    public void Setup(ShopProductInfo productInfo)
    {
        SetCaption(productInfo.Name);
        contentLabel.text = productInfo.ContentDescription;
        priceLabel.text = productInfo.PriceText;
    }
}
