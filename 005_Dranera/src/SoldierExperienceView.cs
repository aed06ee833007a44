using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Shows how far a soldier is on the way to its next level. A soldier at the last level of its
/// grade shows a full bar.
/// </summary>
public class SoldierExperienceView : MonoBehaviour
{
    [SerializeField]
    private UIProgressBar experienceBar;

    [SerializeField]
    private UILabel experienceLabel;

    public void UpdateView(int experience, SoldierGrade grade, GameConfigProvider config)
    {
        int level = config.GetLevel(experience);
        if (level >= config.GetMaxLevelForGrade(grade))
        {
            experienceBar.value = 1f;
            experienceLabel.text = experience.ToString();
            return;
        }

        int levelExperience = config.GetExperience(level);
        int nextLevelExperience = config.GetExperience(level + 1);
        experienceBar.value = (float)(experience - levelExperience) / (nextLevelExperience - levelExperience);
        experienceLabel.text = string.Format("{0}/{1}", experience, nextLevelExperience);
    }
}
