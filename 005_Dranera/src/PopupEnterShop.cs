using System;
using UnityEngine;

/// <summary>
/// Tells the player that a resource is missing and offers to open the resources shop at it.
/// </summary>
public sealed class PopupEnterShop : Popup
{
    [SerializeField]
    private UILabel messageLabel;

    [SerializeField]
    private UIEventButton enterShopButton;

    private PlayerResourceType resource;

    /// <summary>
    /// Raised with the resource after the shop has been opened at it.
    /// </summary>
    public event Action<PlayerResourceType> ShopOpened;

    protected override void Awake()
    {
        base.Awake();

        enterShopButton.Click += EnterShopButton_Click;
    }

    public void Setup(PlayerResourceType resource)
    {
        this.resource = resource;

        string resourceKey = GetResourceKey(resource);
        SetCaption(Loc.GetTranslation("PopupConfirm", string.Format("No{0}Title", resourceKey)));
        messageLabel.text = Loc.GetTranslation("PopupConfirm", string.Format("No{0}Message", resourceKey));
    }

    /// <summary>
    /// Gold is named coins, and skill points stars, in the texts.
    /// </summary>
    private static string GetResourceKey(PlayerResourceType resource)
    {
        switch (resource)
        {
            case PlayerResourceType.Gold:
                return "Coins";
            case PlayerResourceType.SkillPoints:
                return "Stars";
            default:
                return resource.ToString();
        }
    }

    private void EnterShopButton_Click()
    {
        Hide();

        var shopPopup = PopupManager.GetInstance<ShopPopup>();
        shopPopup.Setup(resource);
        shopPopup.Show();

        var handler = ShopOpened;
        if (handler != null)
        {
            handler(resource);
        }
    }
}
