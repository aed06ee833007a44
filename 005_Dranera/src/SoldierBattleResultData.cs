using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// One of the player's soldiers as it left a battle: its looks and stats, what it earned, its
/// skills (those broken in the battle apart) and its wound.
/// </summary>
public class SoldierBattleResultData
{
    public int Id { get; set; }

    public SoldierClass Class { get; set; }

    public int Level { get; set; }

    public Genome Genome { get; set; }

    public string Name { get; set; }

    public string Nickname { get; set; }

    public string Surname { get; set; }

    public int Accuracy { get; set; }

    public int Attack { get; set; }

    public int Defense { get; set; }

    public int MaxHealth { get; set; }

    public int HealthPoints { get; set; }

    public int Experience { get; set; }

    public int ExperienceReward { get; set; }

    public int KillsReward { get; set; }

    public WeaponName PreferredWeapon { get; set; }

    public SkillInfo[] Skills { get; set; }

    public IEnumerable<SkillSlot> SkillSlots { get; set; }

    public Skill[] BrokenSkills { get; set; }

    public Wound Wound { get; set; }

    public WoundName WoundName { get; set; }

    public bool IsDead { get; set; }
}
