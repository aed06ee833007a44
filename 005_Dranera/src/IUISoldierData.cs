/*
 * Read-only view of a soldier for UI code, covering stats, class, genome, name, preferred weapon,
 * active skill slots, experience, level, squad placement, training number and status.
 * PreferredWeaponChanged lets listeners react when the weapon choice changes, and
 * ToAbstractSoldier converts the view back to AbstractSoldierData.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

public interface IUISoldierData
{
    event Action<WeaponName> PreferredWeaponChanged;

    int Attack
    {
        get;
    }

    int Defense
    {
        get;
    }

    int Accuracy
    {
        get;
    }

    int HealthPoints
    {
        get;
    }

    SoldierClass Class
    {
        get;
    }

    Genome Genome
    {
        get;
    }

    FullName FullName
    {
        get;
        // The only member in this interface that has a setter.
        set;
    }

    WeaponName PreferredWeapon
    {
        get;
    }

    IEnumerable<ActiveSkillSlot> ActiveSkillSlots
    {
        get;
    }

    int Id
    {
        get;
    }

    int Experience
    {
        get;
    }

    int Level
    {
        get;
    }

    bool IsFighter
    {
        get;
    }

    int FightingSquadIndex
    {
        get;
    }

    int NextTrainingNumber
    {
        get;
    }

    SoldierStatus Status
    {
        get;
    }

    AbstractSoldierData ToAbstractSoldier();
}
