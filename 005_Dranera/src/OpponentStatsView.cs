using System.Linq;
using UnityEngine;

/// <summary>
/// A soldier's figures: attack, defense, accuracy and health, or who the soldier is with the
/// skills it fights with.
/// </summary>
public class OpponentStatsView : SoldierStatsView
{
    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel gradeLabel;

    [SerializeField]
    private UILabel skillsLabel;

    /// <summary>
    /// Shows the soldier's name and grade and its active skills with their levels.
    /// </summary>
    public void Show(ISoldier soldier, Skill[] activeSkills)
    {
        nameLabel.text = soldier.FullName.ToString();
        gradeLabel.text = soldier.Grade.ToString();
        skillsLabel.text = string.Join(", ", activeSkills.Select(skill => string.Format("{0} {1}", skill.Name, skill.Level)).ToArray());
    }
}
