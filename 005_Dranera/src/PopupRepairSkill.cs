/*
 * Popup that hosts the skill repair presenter. Setup stores a one-shot callback. When the
 * presenter reports a repair, the popup hides, which drops the presenter's army subscription
 * through Clean, then invokes the callback and clears it.
 */
using System;
using UnityEngine;

public sealed class PopupRepairSkill : Popup
{
	[SerializeField]
	private SkillRepairPresenter presenter;

	private Action<SkillSlot> onSkillRepaired;

    protected override void Awake()
    {
        base.Awake();
        presenter.SkillRepaired += Presenter_SkillRepaired;
    }

    public void Setup(SkillsCollectionsFacade skillsCollection, BrokenSkill skill, Action<SkillSlot> onSkillRepaired, bool adsRepairAvailable)
    {
        this.onSkillRepaired = onSkillRepaired;
        presenter.Setup(skillsCollection, skill, adsRepairAvailable);
    }

    public override void Hide()
    {
        base.Hide();
        presenter.Clean();
    }

    private void Presenter_SkillRepaired(SkillSlot skillSlot)
    {
        Hide();

        if (onSkillRepaired != null)
        {
            onSkillRepaired(skillSlot);
            onSkillRepaired = null;
        }
    }
}
