using Dranera.PocketTroopers.Common;

/// <summary>
/// A skill held in a slot. Its weight is the skill points it holds; level, price and limits come
/// from the skill configuration for its grade.
/// </summary>
public class Skill
{
    private readonly ISkillConfigurationBase configuration;

    public Skill(SkillData data)
        : this(data, new GameConfigProvider())
    {
    }

    public Skill(SkillData data, ISkillConfigurationBase configuration)
    {
        this.configuration = configuration;
        this.Name = data.Name;
        this.Grade = data.Grade;
        this.Weight = data.Value;
        this.IsInEvolution = data.IsInEvolution;
    }

    public SkillName Name { get; private set; }

    public SkillGrade Grade { get; private set; }

    public int Weight { get; private set; }

    public bool IsInEvolution { get; private set; }

    /// <summary>
    /// The slot that holds the skill; set by the slot.
    /// </summary>
    public SkillSlot SkillSlot { get; set; }

    /// <summary>
    /// -1 when the skill is in no slot.
    /// </summary>
    public int SlotIndex
    {
        get
        {
            return this.SkillSlot != null ? this.SkillSlot.Index : -1;
        }
    }

    public int Level
    {
        get
        {
            return this.configuration.GetLevel(this.Grade, this.Weight);
        }
    }

    public bool IsMaxLevelOnGrade
    {
        get
        {
            return this.Level == this.configuration.GetMaxLevelForGrade(this.Grade);
        }
    }

    /// <summary>
    /// Two skills merge when they are the same skill and neither is evolving.
    /// </summary>
    public bool CanMerge(Skill other)
    {
        return other != null && other != this && other.Name == this.Name && !this.IsInEvolution && !other.IsInEvolution;
    }

    public int GetSellPrice()
    {
        return this.configuration.GetSellPrice(this.Grade, this.Weight);
    }

    /// <summary>
    /// Points held above the threshold of the current level.
    /// </summary>
    public int GetOverweightAtCurrentLevel()
    {
        return this.Weight - this.configuration.GetPoints(this.Level);
    }

    public int GetWeightRequiredToNextLevel()
    {
        return this.configuration.GetPointsRequiredForNextLevel(this.Grade, this.Weight);
    }

    /// <summary>
    /// The fewest points a skill of its grade holds.
    /// </summary>
    public int GetMinWeightOnGrade()
    {
        return this.configuration.GetMinPointsForGrade(this.Grade);
    }

    /// <summary>
    /// The most points the skill can hold in its grade.
    /// </summary>
    public int GetMaxWeightOnGrade()
    {
        return this.configuration.GetMaxPointsForGrade(this.Grade);
    }

    public void Update(int weight, bool isInEvolution)
    {
        this.Weight = weight;
        this.IsInEvolution = isInEvolution;
    }

    public SkillData ToData()
    {
        return new SkillData { Name = this.Name, Grade = this.Grade, Value = this.Weight, IsInEvolution = this.IsInEvolution };
    }

    public Skill Copy()
    {
        return new Skill(this.ToData(), this.configuration);
    }
}
