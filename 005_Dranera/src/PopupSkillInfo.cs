/*
 * Fills the skill description from the skill's current level. Each of four attack parameters is
 * drawn as a cell bar, showing its value at that level against the attack maximum. The fixed set
 * of improvement rows is then matched against the configuration's improvement list. Setup ends by
 * repositioning the table, so the rows that stay active close up.
 */
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

/// <summary>
/// Describes a skill: its level, its attack parameters against their maximums, and one row per
/// improvement of its configuration.
/// </summary>
public class PopupSkillInfo : Popup
{
    [SerializeField]
    private UILabel levelLabel;

    [SerializeField]
    private UICellProgressBar damageProgress;

    [SerializeField]
    private UICellProgressBar rangeProgress;

    [SerializeField]
    private UICellProgressBar ammoProgress;

    [SerializeField]
    private UICellProgressBar accuracyProgress;

    [SerializeField]
    private UISkillImprovement[] improvementViews;

    [SerializeField]
    private UITable improvementsTable;

    /// <summary>
    /// A parameter the skill lacks hides its bar, and rows beyond the configuration's improvements
    /// are hidden.
    /// </summary>
    public void Setup(Skill skill, SkillConfig config, AttackSkillConfig attackSkillConfig, bool isShowUpgrades = false)
    {
        int level = skill.Level;
        SetCaption(config.Name);
        levelLabel.text = level.ToString();

        // Each value is computed before SetupParameter checks the flag, so the getter runs even
        // when the bar is then hidden and the value is ignored.
        SetupParameter(damageProgress, config.HasDamage, config.GetDamage(level), attackSkillConfig.MaxDamage);
        SetupParameter(rangeProgress, config.HasRange, config.GetRange(level), attackSkillConfig.MaxRange);
        SetupParameter(ammoProgress, config.HasAmmo, config.GetAmmo(level), attackSkillConfig.MaxAmmo);
        // Accuracy is measured against the maximum hit chance.
        SetupParameter(accuracyProgress, config.HasAccuracy, config.GetAccuracy(level), attackSkillConfig.MaxHitChance);

        for (int i = 0; i < improvementViews.Length; i++)
        {
            // With 5 row views and 3 improvements, rows 0–2 are filled and rows 3–4 are hidden;
            // improvements beyond the number of views are not shown.
            bool hasImprovement = i < config.ImprovementsConfig.Count;
            improvementViews[i].gameObject.SetActive(hasImprovement);
            if (hasImprovement)
            {
                improvementViews[i].Setup(config.ImprovementsConfig[i], level, isShowUpgrades);
            }
        }

        improvementsTable.Reposition();
    }

    private static void SetupParameter(UICellProgressBar progress, bool hasParameter, int value, int maxValue)
    {
        progress.gameObject.SetActive(hasParameter);
        if (hasParameter)
        {
            progress.Set(value, maxValue);
        }
    }
}
