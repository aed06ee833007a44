/// <summary>
/// Immutable payload that carries the screen pivots of the gold, cash and skill point icons plus
/// the skill views, all taken as given when ending-ladder rewards are collected.
/// </summary>
public class CollectEndLadderRewardEventArgs
{
	public PivotInfo GoldResourceIconTransform { get; private set; }

	public PivotInfo CashResourceIconTransform { get; private set; }

	public PivotInfo SkillPointsResourceIconTransfrom { get; private set; }

	public SkillView[] SkillsViews { get; private set; }

	public CollectEndLadderRewardEventArgs(PivotInfo goldResourceIconTransform, PivotInfo cashResourceIconTransform, PivotInfo skillPointsResourceIconTransform, SkillView[] skillsViews)
	{
		GoldResourceIconTransform = goldResourceIconTransform;
		CashResourceIconTransform = cashResourceIconTransform;
		SkillPointsResourceIconTransfrom = skillPointsResourceIconTransform;
		SkillsViews = skillsViews;
	}
}
