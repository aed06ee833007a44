/*
 * Shows the VIP popup in one of two modes chosen by Setup. In offer mode the popup can be closed
 * by the close button or the fade panel, and the join button opens the shop on power-up products
 * while the popup stays open. In congratulation mode both ways of closing are turned off, so the
 * join button is the only way out: it hides the popup and runs the accept callback once.
 */
using System;
using UnityEngine;

[Obsolete("Use ShopProductInfo pop-up instead.")]
public sealed class PopupJoinVip : Popup
{
    [SerializeField]
    private UIEventButton joinButton;
    [SerializeField]
    private UILabel buttonLabel;
    [SerializeField]
    private UILabel captionMessage;

    private Action onAccept;
    private bool isPopupOpenForOffer;

    protected override void Awake()
    {
        base.Awake();

        joinButton.Click += JoinButton_Click;
    }

    public void Setup(bool isOffer, Action onAccept = null)
    {
        this.onAccept = onAccept;

        if (isOffer)
        {
            ConfigurePopupForOffer();
        }
        else
        {
            ConfigurePopupForCongratulation();
        }
    }

    private void ConfigurePopupForOffer()
    {
        // Read by JoinButton_Click to choose between opening the shop and accepting.
        isPopupOpenForOffer = true;
        CloseButton.SetActive(true);
        CanBeHidedByFadePanel = true;

        buttonLabel.text = Loc.GetTranslation("PopupJoinVIP", "AcceptButtonText");
        SetCaption(Loc.GetTranslation("PopupJoinVIP", "Title"));
        captionMessage.text = Loc.GetTranslation("PopupJoinVIP", "TitleMessage");
    }

    private void ConfigurePopupForCongratulation()
    {
        isPopupOpenForOffer = false;
        CloseButton.SetActive(false);
        CanBeHidedByFadePanel = false;

        buttonLabel.text = Loc.GetTranslation("PopupJoinVIP", "CongratulationButtonText");
        SetCaption(Loc.GetTranslation("PopupJoinVIP", "CongratulationTitle"));
        captionMessage.text = Loc.GetTranslation("PopupJoinVIP", "CongratulationTitleMessage");
    }

    private void JoinButton_Click()
    {
        if (isPopupOpenForOffer)
        {
            OpenVIPSubscriptionShop();
        }
        else
        {
            Hide();
            if (onAccept != null)
            {
                var acceptAction = onAccept;
                // Cleared before the call so the callback cannot run twice.
                onAccept = null;
                acceptAction();
            }
        }
    }

    private void OpenVIPSubscriptionShop()
    {
        PopupManager.ShowShop(ShopProductType.PowerUp);
    }
}
