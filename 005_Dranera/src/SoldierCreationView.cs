/*
 * Drives the recruit-a-soldier screen. UpdateView fills the name, price, skill slots, stats and
 * skill progress from one SoldierCreationData. Start wires the child widgets' clicks and skill
 * picks into this view's own events, so listeners subscribe here instead of to the widgets.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class SoldierCreationView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton backButton;
    [SerializeField]
    private UILabel soldierNameLabel;
    [SerializeField]
    private ActiveSkillsView skillsView;
    [SerializeField]
    private OpponentStatsView soldierStatsView;
    [SerializeField]
    private SkillsProgressView skillsProgress;
    [SerializeField]
    private MoneyButtonWrapper moneyButtonWrapper;

    public event Action<Skill> SkillSelected;

    public event Action BackButtonClick;

    public event Action RecruitButtonClick;

    private void Start()
    {
        AddEventHandlers();

        // Shows the skill progress panel once at start. Later calls to UpdateView only refresh its
        // content through Setup.
        skillsProgress.Show();
    }

    /// <summary>
    /// Can be called again for a different rookie. Each call refreshes every widget from that
    /// rookie alone.
    /// </summary>
    public void UpdateView(SoldierCreationData rookie)
    {
        skillsProgress.Setup(rookie);

        soldierNameLabel.text = rookie.FullName.ToString();

        // Converts the rookie's money cost into a Price before passing it to the recruit button.
        moneyButtonWrapper.SetPrice(Price.FromMoney(rookie.Price));

        // Passes a new list built from the rookie's slots, so the skills view holds its own list
        // object rather than the rookie's collection.
        skillsView.Initialize(new List<ActiveSkillSlot>(rookie.ActiveSkillSlots), true);

        // The stats view takes the abstract soldier form, so the rookie is converted before
        // display.
        soldierStatsView.UpdateStats(rookie.ToAbstractSoldier());
    }

    private void AddEventHandlers()
    {
        skillsView.SkillSelected += OnSkillSelected;
        backButton.Click += OnBackButtonClick;
        // A click on the price button raises RecruitButtonClick.
        moneyButtonWrapper.Click += OnRecruitButtonClick;
    }

    /// <summary>
    /// Each forwarder copies its event to a local before the null check, and does nothing when no
    /// one has subscribed.
    /// </summary>
    private void OnBackButtonClick()
    {
        var handler = BackButtonClick;
        if (handler != null)
        {
            handler();
        }
    }
    
    private void OnRecruitButtonClick()
    {
        var handler = RecruitButtonClick;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnSkillSelected(Skill skill)
    {
        var handler = SkillSelected;
        if (handler != null)
        {
            handler(skill);
        }
    }
}
