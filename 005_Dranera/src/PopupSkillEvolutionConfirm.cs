/*
 * Shows the evolution's price and time, then hands the player's choice to the callback given to
 * Setup. Setup must run before the popup closes, because it sets the result to Cancelled and
 * stores the callback. Each button sets the result and hides the popup, and Hide passes the result
 * to the callback.
 */
using System;
using UnityEngine;

/// <summary>
/// Asks how a skill evolves: at once for the price (SkipTimer) or over the evolution time
/// (OverTime). Closing without a choice reports Cancelled.
/// </summary>
public class PopupSkillEvolutionConfirm : Popup
{
    public enum DialogResult
    {
        Cancelled,
        SkipTimer,
        OverTime
    }

    [SerializeField]
    private UILabel priceLabel;

    [SerializeField]
    private UILabel timeLabel;

    [SerializeField]
    private UIEventButton skipTimerButton;

    [SerializeField]
    private UIEventButton overTimeButton;

    private DialogResult dialogResult;
    private Action<DialogResult> onClose;

    protected override void Awake()
    {
        base.Awake();
        skipTimerButton.Click += SkipTimerButton_Click;
        overTimeButton.Click += OverTimeButton_Click;
    }

    public void Setup(TimeSpan evolutionTime, Price price, Action<DialogResult> onClose)
    {
        // Reset on every Setup, so a reused popup reports Cancelled unless a button is pressed
        // again.
        dialogResult = DialogResult.Cancelled;
        this.onClose = onClose;

        priceLabel.text = price.InGameCurrency.Real.ToString();
        // Hours come from TotalHours, so times over a day do not wrap: 1 day, 2 h, 5 min, 9 s
        // shows as 26:05:09.
        timeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)evolutionTime.TotalHours, evolutionTime.Minutes, evolutionTime.Seconds);
    }

    public override void Hide()
    {
        base.Hide();

        if (onClose != null)
        {
            var closeAction = onClose;
            // Cleared before the call, so a second Hide, including one the callback itself causes,
            // does not report again.
            onClose = null;
            closeAction(dialogResult);
        }
    }

    private void SkipTimerButton_Click()
    {
        dialogResult = DialogResult.SkipTimer;
        Hide();
    }

    private void OverTimeButton_Click()
    {
        dialogResult = DialogResult.OverTime;
        Hide();
    }
}
