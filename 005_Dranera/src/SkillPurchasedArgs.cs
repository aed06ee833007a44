
// ReSharper disable once CheckNamespace
public class SkillPurchasedArgs
{
    /// <summary>
    /// Stores the slot and the skill point amount; both are read-only outside this class.
    /// </summary>
    public SkillPurchasedArgs(SkillSlot skillSlot, int skillPointsAmount)
    {
        SkillSlot = skillSlot;
        CurrentSkillPointsAmount = skillPointsAmount;
    }

    public SkillSlot SkillSlot { get; private set; }

    public int CurrentSkillPointsAmount { get; private set; }
}
