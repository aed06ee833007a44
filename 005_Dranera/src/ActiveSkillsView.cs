using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills a soldier uses in battle, one skill view per active slot; slots without a skill are
/// hidden. Tapping an interactive skill raises SkillSelected.
/// </summary>
public class ActiveSkillsView : MonoBehaviour
{
    [SerializeField]
    private SkillView[] skillViews;

    public event Action<Skill> SkillSelected;

    protected void Awake()
    {
        foreach (SkillView skillView in skillViews)
        {
            skillView.Tapped += SkillView_Tapped;
        }
    }

    public void Initialize(IList<ActiveSkillSlot> activeSkillSlots, bool isInteractive)
    {
        for (int i = 0; i < skillViews.Length; i++)
        {
            Skill skill = i < activeSkillSlots.Count ? activeSkillSlots[i].Skill : null;
            skillViews[i].gameObject.SetActive(skill != null);
            if (skill != null)
            {
                skillViews[i].Initialize(skill);
                skillViews[i].IsInteractive = isInteractive;
            }
        }
    }

    private void SkillView_Tapped(Skill skill)
    {
        if (SkillSelected != null)
        {
            SkillSelected(skill);
        }
    }
}
