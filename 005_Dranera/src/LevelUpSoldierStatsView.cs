using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Shows what a soldier becomes: its class, its grade and level now and after the level or grade
/// up.
/// </summary>
public class LevelUpSoldierStatsView : MonoBehaviour
{
    [SerializeField]
    private UILabel classLabel;

    [SerializeField]
    private UILabel gradeLabel;

    [SerializeField]
    private UILabel levelLabel;

    public void UpdateStats(SoldierClass soldierClass, Soldier soldier, SoldierGrade grade, int level, SoldierGrade futureGrade, int futureLevel)
    {
        classLabel.text = soldierClass.ToString();
        gradeLabel.text = grade == futureGrade ? grade.ToString() : string.Format("{0} > {1}", grade, futureGrade);
        levelLabel.text = level == futureLevel ? level.ToString() : string.Format("{0} > {1}", level, futureLevel);
    }
}
