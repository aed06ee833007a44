using UnityEngine;

/// <summary>
/// The shop of products sorted into sections, one section per kind of product; showing the popup
/// shows its sections.
/// </summary>
public sealed class PopupShop : Popup
{
    [SerializeField]
    private ShopView[] sections;

    public override void Show()
    {
        base.Show();

        foreach (var section in sections)
        {
            section.Show();
        }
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
