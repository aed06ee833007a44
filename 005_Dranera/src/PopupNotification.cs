/*
 * Shows a one-button message with a caption and an icon. The short Show overload uses the alert
 * sprite at scale 1; the full overload sets the icon, caption, texts, close callback and close
 * flag, then opens the popup. Hide acts only while the popup is active and then runs the close
 * callback once.
 */
using System;
using UnityEngine;

public sealed class PopupNotification : Popup
{
    [Tooltip("Button, which approves the network connection attempt.")]
    [SerializeField]
    private UIEventButton acceptButton;
    [Tooltip("Label, which displays the button text.")]
    [SerializeField]
    private UILabel buttonLabel;
    [Tooltip("Label, which displays the message, describing the reason of the connection lost.")]
    [SerializeField]
    private UILabel messageLabel;
    [Tooltip("Icon in the corner of pop-up, representing the popup topic.")]
    [SerializeField]
    private UISprite popupIcon;

    private bool closeAfterProcessing;
    private Action onClose;

    protected override void Awake()
    {
        base.Awake();
        acceptButton.Click += AcceptButton_Click;
    }

    public void Show(string title, string message, string buttonText,
        Action onClose = null, bool closeAfterProcessing = true)
    {
        SpriteSettings iconSettings = new SpriteSettings("AlertPopupSign", 1f);
        Show(iconSettings, title, message, buttonText, onClose, closeAfterProcessing);
    }

    public void Show(SpriteSettings iconSettings, string title, string message, string buttonText,
        Action onClose = null, bool closeAfterProcessing = true)
    {
        popupIcon.SetSpritePicture(iconSettings.Name);
        popupIcon.SetWidgetScale(iconSettings.DimensionsScale);
        SetCaption(title);
        messageLabel.text = message;
        buttonLabel.text = buttonText;
        this.onClose = onClose;
        this.closeAfterProcessing = closeAfterProcessing;

        Show();
    }

    public override void Hide()
    {
        // The guard keeps a second Hide from closing again or reaching OnClose.
        if (IsActive)
        {
            base.Hide();
            OnClose();
        }
    }

    private void OnClose()
    {
        if (onClose != null)
        {
            var closeAction = onClose;
            // Cleared before the call so a Hide from inside the callback does not run it twice.
            onClose = null;
            closeAction.Invoke();
        }
    }

    private void AcceptButton_Click()
    {
        // With closeAfterProcessing false the button leaves the popup open, and the close callback
        // is not run from here.
        if (closeAfterProcessing)
        {
            Hide();
        }
    }
}
