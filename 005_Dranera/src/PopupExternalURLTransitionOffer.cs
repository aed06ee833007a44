/*
 * Shows a message that offers to leave the game for an external link. Setup fills the caption,
 * icon, text and button label, stores the url and the callback, and sets the result to No by
 * default. Show subscribes the yes button, and Hide unsubscribes it, reports the result to the
 * callback once and closes. The yes button sets the result to Yes, hides, then opens the url.
 */
using System;
using UnityEngine;
using Color = UnityEngine.Color;

public class PopupExternalURLTransitionOffer : Popup
{
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel acceptLabel;
    [SerializeField]
    private UILabel textLabel;
    [SerializeField]
    private UIEventButton yesButton;

    private Action<DialogResult> dialogFinished;
    private string url;

    #region Public Methods

    public void Setup(string title, string text, string url,string buttonText, Action<DialogResult> onClose,
                      PopupIcon popupIcon = PopupIcon.Alert, bool isCautionPopup = false)
    {
        this.url = url;
        // Default result, so any close that does not go through the yes button reports No.
        SetDialogResult(DialogResult.No);

        SetCaption(title);
        icon.spriteName = GetSpriteName(popupIcon);
        icon.MakePixelPerfect();

        dialogFinished = onClose;

        textLabel.text = text;
        acceptLabel.color = Color.white;
        acceptLabel.text = buttonText;
    }

    public override void Show()
    {
        base.Show();

        yesButton.Click += YesButton_Click;
    }

    public override void Hide()
    {
        yesButton.Click -= YesButton_Click;

        // The callback is cleared before it is invoked, so a Hide from inside it, or any later
        // Hide, reports nothing a second time.
        if (dialogFinished != null)
        {
            var closeAction = dialogFinished;
            dialogFinished = null;
            closeAction.Invoke(dialogResult);
        }

        base.Hide();
    }

    #endregion

    #region Private Methods

    private DialogResult dialogResult;

    private void SetDialogResult(DialogResult result)
    {
        dialogResult = result;
    }

    /// <summary>
    /// Maps the icon enum to a sprite name; any value not listed throws ArgumentException.
    /// </summary>
    private string GetSpriteName(PopupIcon resourceType)
    {
        switch (resourceType)
        {
            case PopupIcon.Cash:
                return "IconVirtualMoney";
            case PopupIcon.Gold:
                return "IconRealMoney";
            case PopupIcon.SkillPoints:
                return "IconStar";
            case PopupIcon.SoldierExperience:
                return "IconSoldierExperience";
            case PopupIcon.Alert:
                return "AlertPopupSign";
            default:
                throw new ArgumentException(
                    string.Format("There is no typo of resource {0}.", resourceType));
        }
    }

    private void Confirm()
    {
        SetDialogResult(DialogResult.Yes);
        Hide();
    }

    private void YesButton_Click()
    {
        // Confirm runs first so the callback receives Yes before the url is opened.
        Confirm();
        Application.OpenURL(url);
    }

    #endregion
}
