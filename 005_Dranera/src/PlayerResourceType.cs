/// <summary>
/// A resource the player owns: gold and cash are the two sides of Money, stars are skill points.
/// </summary>
public enum PlayerResourceType
{
    Gold,
    Cash,
    SkillPoints
}
