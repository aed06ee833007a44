using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

/// <summary>
/// Extends the base skill configuration with presentation data: sprites, colors and per-skill
/// presentation config. It also adds grade and level lookups from skill points.
/// </summary>
public interface ISkillConfiguration : ISkillConfigurationBase
{
    AttackSkillConfig AttackSkillConfig { get; }

    string GetSkillBackgroundSpriteName(SkillGrade skillRarity);

    string GetSkillBackgroundColorCode(SkillGrade skillRarity);

    /// <summary>
    /// Returns a Unity Color, while GetSkillBackgroundColorCode returns a string code.
    /// </summary>
    Color GetSkillColor(SkillGrade grade);

    SkillPresentationConfig GetSkillPresentationConfig(SkillName skillName);

    /// <summary>
    /// Returns the max skill grade the skill can reach for the passed skill points.
    /// </summary>
    /// <param name="skillPoints">Skill points.</param>
    /// <returns>Max achievable skill grade.</returns>
    SkillGrade GetMaxGradeForPoints(int skillPoints);

    /// <summary>
    /// Returns the skill level (e.g. 1 for grade zero max points are 2) for passed <para name="grade">grade</para> and <para name="points">skill points</para>.
    /// </summary>
    /// <param name="grade">Skill grade for which to calculate level.</param>
    /// <param name="skillPoints">Skill points.</param>
    /// <returns>Skill level.</returns>
    /// <exception cref="KeyNotFoundException">
    /// Is thrown if <para name="grade">grade</para> is unknown value.
    /// </exception>
    int GetLevelInGrade(SkillGrade grade, int skillPoints);
}
