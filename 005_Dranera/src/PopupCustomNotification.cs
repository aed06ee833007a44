/*
 * A one-button notification popup that survives scene loads. Show fills in the caption, message
 * and button text and stores an optional close callback. Hide clears the callback before running
 * it, so the callback fires once per Show.
 */
using Dranera.PocketTroopers.Common;

using System;

using UnityEngine;

public class PopupCustomNotification : Popup
{
    [SerializeField]
    protected UIEventButton okButton;

    [SerializeField]
    protected UILabel buttonLabel;

    [SerializeField]
    protected UILabel messageLabel;

    private bool closeAfterProcessing;

    private Action onClose;

    protected override void Awake()
    {
        base.Awake();
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }

    protected void OnEnable()
    {
        // Adding the handler in OnEnable and removing it in OnDisable keeps one handler attached
        // across repeated activations.
        okButton.Click += OkButton_Click;
    }

    protected void OnDisable()
    {
        okButton.Click -= OkButton_Click;
    }

    public void Show(string windowCaption, string message, string buttonText, Action onClose = null, bool closeAfterProcessing = true)
    {
        SetCaption(windowCaption);
        messageLabel.text = message;
        buttonLabel.text = buttonText;
        this.onClose = onClose;
        this.closeAfterProcessing = closeAfterProcessing;
        Show();
    }

    public override void Hide()
    {
        if (!IsActive)
        {
            return;
        }

        base.Hide();

        if (onClose != null)
        {
            var action = this.onClose;
            this.onClose = null;
            action();
        }
    }

    private void OkButton_Click()
    {
        // With closeAfterProcessing false, the OK button does nothing here and closing is left to
        // other callers of Hide.
        if (!this.closeAfterProcessing)
        {
            return;
        }

        Hide();
    }
}
