using UnityEngine;

/// <summary>
/// The shop of products sorted into sections, one section per kind of product; the popup shows
/// one section at a time.
/// </summary>
public sealed class PopupShop : Popup
{
    [SerializeField]
    private ShopView[] sections;

    [SerializeField]
    [Tooltip("Object that catches every tap on the shop while its input is blocked.")]
    private GameObject inputBlocker;

    /// <summary>
    /// Shows the popup at the section of the kind of product.
    /// </summary>
    public void Show(ShopProductType productType)
    {
        base.Show();

        foreach (var section in sections)
        {
            if (section.ProductType == productType)
            {
                section.Show();
            }
            else
            {
                section.Hide();
            }
        }
    }

    /// <summary>
    /// Updates the views of the kind of product, e.g. after one of them was bought.
    /// </summary>
    public void Refresh(ShopProductType productType)
    {
        foreach (var section in sections)
        {
            if (section.ProductType == productType)
            {
                section.UpdateView();
            }
        }
    }

    public void BlockInput(bool blocked)
    {
        inputBlocker.SetActive(blocked);
    }

    public override void Hide()
    {
        foreach (var section in sections)
        {
            section.Hide();
        }

        base.Hide();
    }
}
