/*
 * Event data naming the skill that was equipped and the active skill slot it went into.
 */
using System;

public sealed class SkillEquippedEventArgs : EventArgs
{
	public Skill EquippedSkill { get; private set; }

	public ActiveSkillSlot Slot { get; private set; }

	public SkillEquippedEventArgs(Skill equippedSkill, ActiveSkillSlot slot)
	{
		EquippedSkill = equippedSkill;
		Slot = slot;
	}
}
