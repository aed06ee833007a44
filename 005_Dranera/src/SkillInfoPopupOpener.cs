/*
 * Adapts a skill to IInfoPopupOpener.
 */
using System;

public class SkillInfoPopupOpener : IInfoPopupOpener
{
    private readonly Skill skill;

    public SkillInfoPopupOpener(Skill skill)
    {
        this.skill = skill;
    }

    public event Action Closed;

    public event Action Opened;

    public void Open()
    {
        // Open shows the skill popup with OnClosed as its close callback, so Closed fires when the
        // popup closes. Opened is raised right after showing it.
        Action close = OnClosed;

        PopupManager.ShowSkillInfo(skill, false, null, close);
        OnOpened();
    }

    private void OnClosed()
    {
        if (Closed != null)
        {
            Closed();
        }
    }

    private void OnOpened()
    {
        if (Opened != null)
        {
            Opened();
        }
    }
}
