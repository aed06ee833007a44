/// <summary>
/// Popup icon choices; SkillPoints = 4 equals the value implicit numbering would give.
/// </summary>
public enum PopupIcon
{
    Alert,
    Gold,
    Cash,
    SoldierExperience,
    SkillPoints = 4
}
