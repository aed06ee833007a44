/*
 * Writes the four numbers of the AbstractSoldierData passed to UpdateStats into their labels, and
 * keeps nothing, so the labels show the last soldier given.
 */
using UnityEngine;

/// <summary>
/// Shows a soldier's attack, defense, accuracy and health.
/// </summary>
public class SoldierStatsView : MonoBehaviour
{
    [SerializeField]
    private UILabel attackLabel;

    [SerializeField]
    private UILabel defenseLabel;

    [SerializeField]
    private UILabel accuracyLabel;

    [SerializeField]
    private UILabel healthLabel;

    /// <summary>
    /// The soldier must not be null: a null argument throws at the first label, before any label
    /// changes.
    /// </summary>
    public void UpdateStats(AbstractSoldierData soldier)
    {
        attackLabel.text = soldier.Attack.ToString();
        defenseLabel.text = soldier.Defense.ToString();
        accuracyLabel.text = soldier.Accuracy.ToString();
        healthLabel.text = soldier.HealthPoints.ToString();
    }
}
