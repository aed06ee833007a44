using System.Linq;
using UnityEngine;

/// <summary>
/// A soldier's figures: attack, defense, accuracy and health, or who the soldier is with the
/// skills it fights with.
/// </summary>
public class OpponentStatsView : MonoBehaviour
{
    [SerializeField]
    private UILabel attackLabel;

    [SerializeField]
    private UILabel defenseLabel;

    [SerializeField]
    private UILabel accuracyLabel;

    [SerializeField]
    private UILabel healthLabel;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel gradeLabel;

    [SerializeField]
    private UILabel skillsLabel;

    public void UpdateStats(AbstractSoldierData soldier)
    {
        attackLabel.text = soldier.Attack.ToString();
        defenseLabel.text = soldier.Defense.ToString();
        accuracyLabel.text = soldier.Accuracy.ToString();
        healthLabel.text = soldier.HealthPoints.ToString();
    }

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
