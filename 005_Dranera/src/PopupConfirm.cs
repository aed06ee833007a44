using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// A yes/no dialog. The result is No unless the yes button closed it, and onClose gets the result
/// once, when the popup hides.
/// </summary>
public class PopupConfirm : Popup
{
    [SerializeField]
    private UILabel textLabel;

    [SerializeField]
    private UISprite icon;

    [SerializeField]
    private UIEventButton yesButton;

    [SerializeField]
    private UILabel yesButtonLabel;

    [SerializeField]
    private UIEventButton noButton;

    [SerializeField]
    private UILabel noButtonLabel;

    private Action<DialogResult> onClose;

    private DialogResult dialogResult;

    protected override void Awake()
    {
        base.Awake();

        yesButton.Click += YesButton_Click;
        noButton.Click += NoButton_Click;
    }

    public void Setup(string title, string text, string buttonText)
    {
        Setup(title, text, buttonText, null);
    }

    /// <summary>
    /// A caution popup shows its confirming button text in red.
    /// </summary>
    public void Setup(string title, string text, string buttonText, Action<DialogResult> onClose, PopupIcon popupIcon = PopupIcon.Alert, bool isCautionPopup = false)
    {
        SetDialogResult(DialogResult.No);
        this.onClose = onClose;

        SetCaption(title);
        textLabel.text = text;
        icon.spriteName = GetSpriteName(popupIcon);
        icon.MakePixelPerfect();
        yesButtonLabel.text = buttonText;
        yesButtonLabel.color = isCautionPopup ? Color.red : Color.white;
    }

    /// <summary>
    /// The confirming button shows the price: gold when it has any, cash otherwise.
    /// </summary>
    public void Setup(string title, string text, Money price, Action<DialogResult> onClose, PopupIcon popupIcon = PopupIcon.Alert, bool isCautionPopup = false)
    {
        int amount = price.Real > 0 ? price.Real : price.Virtual;
        Setup(title, text, amount.ToString(), onClose, popupIcon, isCautionPopup);
    }

    /// <summary>
    /// The buttons carry the options' texts, and the chosen option's action runs on closing.
    /// </summary>
    public void Setup(string title, string text, PopupOption yesOption, PopupOption noOption)
    {
        Setup(
            title,
            text,
            yesOption.Shorthand,
            result =>
            {
                PopupOption chosen = result == DialogResult.Yes ? yesOption : noOption;
                if (chosen.Action != null)
                {
                    chosen.Action();
                }
            });
        noButtonLabel.text = noOption.Shorthand;
    }

    public override void Hide()
    {
        base.Hide();

        if (onClose != null)
        {
            // Cleared first, so the result is reported once even if the callback hides again.
            var closeAction = onClose;
            onClose = null;
            closeAction(dialogResult);
        }
    }

    protected void SetDialogResult(DialogResult result)
    {
        dialogResult = result;
    }

    protected virtual void YesButton_Click()
    {
        SetDialogResult(DialogResult.Yes);
        Hide();
    }

    private void NoButton_Click()
    {
        SetDialogResult(DialogResult.No);
        Hide();
    }

    private string GetSpriteName(PopupIcon popupIcon)
    {
        switch (popupIcon)
        {
            case PopupIcon.Cash:
                return "IconVirtualMoney";
            case PopupIcon.Gold:
                return "IconRealMoney";
            case PopupIcon.SkillPoints:
                return "IconStar";
            case PopupIcon.SoldierExperience:
                return "IconSoldierExperience";
            default:
                return "AlertPopupSign";
        }
    }
}
