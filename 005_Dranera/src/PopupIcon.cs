public enum PopupIcon
{
    Alert,
    Gold,
    Cash,
    /// <summary>
    /// SkillPoints is pinned to 4, so the value 3 has no name.
    /// </summary>
    SkillPoints = 4
}
