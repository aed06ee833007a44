/*
 * Holds a soldier's identity, class, grade, level, combat numbers and skill slots, and works out
 * from those slots which skills are active. The copy constructor copies each value; SkillSlots is
 * assigned the source's list reference, so both instances then use one list.
 */
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;

/// <summary>
/// What every soldier has, the player's or an opponent's: identity, grade and level, base
/// parameters and skill slots. The active slots are the slots whose skills are used in battle.
/// </summary>
public class AbstractSoldierData : ISoldier
{
    public AbstractSoldierData()
    {
        // Starting with an empty list lets ActiveSkillSlots and ActiveSkills work before any slots
        // are set, since they enumerate SkillSlots.
        this.SkillSlots = new List<SkillSlot>();
    }

    public AbstractSoldierData(AbstractSoldierData source)
    {
        this.Id = source.Id;
        this.FullName = source.FullName;
        this.Class = source.Class;
        this.Genome = source.Genome;
        this.Grade = source.Grade;
        this.Level = source.Level;
        // The source's list itself is taken, not a copy: adding or removing a slot through either
        // soldier changes both.
        this.SkillSlots = source.SkillSlots;
        this.Attack = source.Attack;
        this.Defense = source.Defense;
        this.Accuracy = source.Accuracy;
        this.HealthPoints = source.HealthPoints;
        this.KillsCount = source.KillsCount;
    }

    public int Id { get; set; }

    public FullName FullName { get; set; }

    public SoldierClass Class { get; set; }

    public Genome Genome { get; set; }

    public SoldierGrade Grade { get; set; }

    public int Level { get; set; }

    public IList<SkillSlot> SkillSlots { get; set; }

    public int Attack { get; set; }

    public int Defense { get; set; }

    public int Accuracy { get; set; }

    public int HealthPoints { get; set; }

    public int KillsCount { get; set; }

    public IList<ActiveSkillSlot> ActiveSkillSlots
    {
        get
        {
            // Filters by runtime type, keeping only ActiveSkillSlot entries in slot order; a new
            // list is built on every read, so changing it does not touch SkillSlots.
            return this.SkillSlots.OfType<ActiveSkillSlot>().ToList();
        }
    }

    public Skill[] ActiveSkills
    {
        get
        {
            // Empty active slots are dropped, so positions need not match slot positions: active
            // slots holding skill, null, skill give an array of two.
            return this.ActiveSkillSlots.Where(slot => slot.Skill != null).Select(slot => slot.Skill).ToArray();
        }
    }
}
