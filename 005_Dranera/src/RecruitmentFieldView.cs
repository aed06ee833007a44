using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The recruitment field's menu: the cost of new rookies, the time until free rookies, and the
/// home and summon buttons. The summon (reroll) button can be disabled.
/// </summary>
public class RecruitmentFieldView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton homeButton;

    [SerializeField]
    private UIEventButton summonButton;

    [SerializeField]
    private UILabel costLabel;

    [SerializeField]
    private UILabel timerLabel;

    private ITimerInfo timer;

    public event Action HomeButtonClick;

    public event Action SummonButtonClick;

    protected void Awake()
    {
        homeButton.Click += HomeButton_Click;
        summonButton.Click += SummonButton_Click;
    }

    protected void Update()
    {
        if (timer != null)
        {
            timerLabel.text = DateTimeUtility.ToShortSingleString(timer.TimeRemaining);
        }
    }

    /// <summary>
    /// Shows the gold cost when there is one, the cash cost otherwise.
    /// </summary>
    public void Setup(Money generateRookiesCost)
    {
        int cost = generateRookiesCost.Real > 0 ? generateRookiesCost.Real : generateRookiesCost.Virtual;
        costLabel.text = cost.ToString();
    }

    public void SetTimer(ITimerInfo timer)
    {
        this.timer = timer;
    }

    public void SetEnabledRerollRookiesButton(bool isEnabled)
    {
        summonButton.isEnabled = isEnabled;
    }

    private void HomeButton_Click()
    {
        if (HomeButtonClick != null)
        {
            HomeButtonClick();
        }
    }

    private void SummonButton_Click()
    {
        if (SummonButtonClick != null)
        {
            SummonButtonClick();
        }
    }
}
