/*
 * Confirmation popup that accepts Yes only when the typed text exactly matches a key string;
 * otherwise it shows a red hint and stays open. Setup must run before the Yes click, since it
 * stores the key that the check compares against.
 */
using UnityEngine;
using System;

public class PopupConfirmWithTextField : PopupConfirm
{
    [SerializeField] protected UIInput nicknameInput;

    private string confirmationText;

    public void Setup(
        string title,
        string text,
        string buttonText,
        string keyString,
        Action<DialogResult> onClose,
        PopupIcon popupIcon = PopupIcon.Alert,
        bool isCautionPopup = false)
    {
        // Six arguments resolve to the inherited overload, not this method.
        this.Setup(title, text, buttonText, onClose, popupIcon, isCautionPopup);
        // Clears text left from an earlier use of the popup.
        this.nicknameInput.value = string.Empty;
        this.confirmationText = keyString;
    }

    protected override void YesButton_Click()
    {
        if (this.CheckTextField())
        {
            this.SetDialogResult(DialogResult.Yes);
            this.Hide();
        }
        else
        {
            string hintText = Loc.GetTranslation("Hints", "WrongPasswordSpecified");
            Singleton<UIHintController>.Instance.ShowHint(hintText, Color.red);
        }
    }

    private bool CheckTextField()
    {
        // Case-sensitive ordinal match; surrounding spaces cause a mismatch.
        return this.confirmationText.Equals(this.nicknameInput.value);
    }
}
