/*
 * Exposes the equipped weapon with a WeaponEquipped event carrying its name, plus active skill
 * slots as a list and skills as an array.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers
{
    public interface ISoldierSkillsContainer
    {
        event Action<WeaponName> WeaponEquipped;
        
        WeaponName EquippedWeapon { get; }

        IList<ActiveSkillSlot> ActiveSkillSlots { get; }

        Skill[] ActiveSkills { get; }
    }
}
