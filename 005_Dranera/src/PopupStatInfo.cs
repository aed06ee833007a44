/*
 * Shows a popup describing one stat, with its icon, caption and description, and optionally a
 * soldier level. Both Setup overloads go through SetupContents, which sizes the icon, fills the
 * text and then resizes the popup.
 */
using System.Globalization;

using UnityEngine;

public sealed class PopupStatInfo : PopupWindow
{
    [SerializeField]
    private UISprite icon;

    [SerializeField]
    private UILabel descriptionLabel;

    [SerializeField]
    private UILabel soldierLevelLabel;
    
    public void Setup(string statName, string statDescription, string statIconName)
    {
        icon.spriteName = statIconName;
        soldierLevelLabel.gameObject.SetActive(false);
        SetupContents(statName, statDescription);
    }

    /// <summary>
    /// Calls the three-argument Setup first, which hides the level label, and only then fills and
    /// shows the label. Reversing the order would leave the label hidden.
    /// </summary>
    public void Setup(string statName, string statDescription, string statIconName, int soldierLevel)
    {
        Setup(statName, statDescription, statIconName);

        soldierLevelLabel.text = soldierLevel.ToString(CultureInfo.InvariantCulture);
        soldierLevelLabel.gameObject.SetActive(true);
    }

    private void SetupContents(string header, string text)
    {
        // Runs after the sprite name has been set, so the icon takes the size of the new sprite.
        icon.MakePixelPerfect();
        SetCaption(header);
        descriptionLabel.text = text;

        // Runs last, after both the caption and the description are set.
        PopupResizer.UpdatePopupHeight();
    }
}
