/// <summary>
/// The only member is 1, so a default value of 0 matches none.
/// </summary>
public enum FacebookGroup
{
    OfficialPocketTroopsGroup = 1
}
