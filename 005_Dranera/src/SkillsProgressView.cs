using System.Linq;
using UnityEngine;

/// <summary>
/// How many of a recruit's skill slots hold a skill.
/// </summary>
public class SkillsProgressView : MonoBehaviour
{
    [SerializeField]
    private UICellProgressBar progressBar;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Setup(SoldierCreationData rookie)
    {
        int filledSlots = rookie.SkillSlots.Count(slot => slot.Skill != null);
        progressBar.Set(filledSlots, rookie.SkillSlots.Count);
    }
}
