/*
 * Asks the player for a line of text. Setup fills the message, button label, starting text and
 * optional validator and stores the callback; the submit button passes the current input text to
 * the callback and then hides.
 */
using System;
using UnityEngine;

public sealed class PopupInput : Popup
{
    [Tooltip("Input field where player can type in smth.")]
    [SerializeField]
    private UIInput input;
    [Tooltip("Label containing text describing popup's purpose.")]
    [SerializeField]
    private UILabel textLabel;
    [Tooltip("Button which submits the typed in text.")]
    [SerializeField]
    private UIEventButton submitButton;
    [Tooltip("Label containing text describing the button's action.")]
    [SerializeField]
    private UILabel buttonLabel;

    private Action<string> onSubmit;

    protected override void Awake()
    {
        base.Awake();
        submitButton.Click += SubmitButton_Click;
    }

    public void Setup(string title, string message, string buttonText, string initialTypedText, Action<string> onSubmit, UIInput.OnValidate inputValifation = null)
    {
        this.onSubmit = onSubmit;
        textLabel.text = message;
        input.value = initialTypedText;
        buttonLabel.text = buttonText;
        // A null validator replaces any validator left by an earlier Setup.
        input.onValidate = inputValifation;

        SetCaption(title);
    }

    private void SubmitInput()
    {
        // Without a callback, submitting only closes the popup.
        if (onSubmit != null)
        {
            onSubmit(input.value);
        }
    }

    private void SubmitButton_Click()
    {
        SubmitInput();
        Hide();
    }
}
