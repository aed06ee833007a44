using System;
using UnityEngine;

/// <summary>
/// Offers to buy the amount of a resource the player lacks. Closing reports whether the offer was
/// accepted; an accepted offer carries the processor that buys the resource.
/// </summary>
public class PopupBuyResource : Popup
{
    [SerializeField]
    private UILabel messageLabel;

    [SerializeField]
    private UISprite resourceIcon;

    [SerializeField]
    private UIEventButton acceptButton;

    private PlayerResourceType resource;
    private int amount;
    private bool isAccepted;
    private Action<PopupBuyResourceClosedEventArgs> onClose;

    protected override void Awake()
    {
        base.Awake();
        acceptButton.Click += AcceptButton_Click;
    }

    public void Setup(PlayerResourceType resource, int amount, Action<PopupBuyResourceClosedEventArgs> onClose)
    {
        this.resource = resource;
        this.amount = amount;
        this.onClose = onClose;
        isAccepted = false;

        messageLabel.text = amount.ToString();
        resourceIcon.spriteName = resource.ToString();
    }

    public override void Hide()
    {
        base.Hide();

        if (onClose != null)
        {
            var closeAction = onClose;
            onClose = null;
            ResourceRefillProcessor processor = isAccepted
                ? new ResourceRefillProcessor(GameContext.Game.Shop, resource, amount)
                : null;
            closeAction(new PopupBuyResourceClosedEventArgs(isAccepted, processor));
        }
    }

    private void AcceptButton_Click()
    {
        isAccepted = true;
        Hide();
    }
}
