using System.Collections.Generic;
using Dranera.PocketTroopers;

/// <summary>
/// A soldier as the previews show it, the player's own or another army's: who it is and the skills
/// it uses in battle.
/// </summary>
public interface ISoldier : ISoldierIdentityContainer
{
    IList<ActiveSkillSlot> ActiveSkillSlots { get; }

    Skill[] ActiveSkills { get; }
}
