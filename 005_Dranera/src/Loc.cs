/*
 * Looks up display texts by group and key. The table is loaded on first use from a Resources text
 * asset and kept for the app's life. The nested classes build keys from enum values and levels and
 * then call GetTranslation, so their key formats must match the asset. If the asset is missing,
 * the table is empty and every lookup returns its key.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's texts, read once from the Resources text asset "Localization": a JSON object of
/// groups, each an object of key and text. A key with no text translates to itself.
/// </summary>
public static class Loc
{
    private const string LOCALIZATION_PATH = "Localization";

    /// <summary>
    /// Null until it is first read through Translations, and never reset after that.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> translations;

    public static readonly BattleTranslations Battle = new BattleTranslations();

    public static readonly RoomTranslations Room = new RoomTranslations();

    public static readonly SkillTranslations Skill = new SkillTranslations();

    private static Dictionary<string, Dictionary<string, string>> Translations
    {
        get
        {
            if (translations == null)
            {
                // `as` gives null when the asset is missing or is not a TextAsset, which leads to
                // the empty table below.
                var asset = Resources.Load(LOCALIZATION_PATH) as TextAsset;
                translations = asset != null
                    ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(asset.text)
                    : new Dictionary<string, Dictionary<string, string>>();
            }

            return translations;
        }
    }

    public static string GetTranslation(string group, string key)
    {
        Dictionary<string, string> groupTranslations;
        string text;
        // A missing group and a missing key both fall through to returning the key itself.
        if (Translations.TryGetValue(group, out groupTranslations) && groupTranslations.TryGetValue(key, out text))
        {
            return text;
        }

        return key;
    }

    /// <summary>
    /// The translation used as a format string for the arguments.
    /// </summary>
    public static string GetFormatedTranslation(string group, string key, params object[] args)
    {
        // For an untranslated key the key itself becomes the format string; placeholders that
        // don't fit args make string.Format throw FormatException.
        return string.Format(GetTranslation(group, key), args);
    }

    public class BattleTranslations
    {
        public string GetSpeedModeName(int speedModeIndex)
        {
            // Index 2 gives the key "SpeedMode2" in the "Battle" group.
            return GetTranslation("Battle", "SpeedMode" + speedModeIndex);
        }
    }

    public class RoomTranslations
    {
        public string GetImprovementDescription(RoomImprovementName improvementName, int level)
        {
            // The improvement is written as its number, not its name: value 3 at level 2 gives
            // "Improvement3Description2".
            return GetTranslation("Rooms", string.Format("Improvement{0}Description{1}", (int)improvementName, level));
        }

        public string GetImprovementParameterName(RoomImprovementName improvementName, RoomImprovementParameterName parameterName)
        {
            // Here the improvement is written as a number but the parameter as its enum name.
            return GetTranslation("Rooms", string.Format("Improvement{0}Parameter{1}", (int)improvementName, parameterName));
        }
    }

    public class SkillTranslations
    {
        public string GetSkillName(SkillName skillName)
        {
            return GetTranslation("Skills", skillName.ToString());
        }

        public string GetSkillImprovementName(SkillImprovementConfig improvement, int skillLevel)
        {
            // The key is whatever the config returns for this level, looked up in the "Skills"
            // group.
            return GetTranslation("Skills", improvement.GetDisplayName(skillLevel));
        }

        public string GetSkillImprovementDescription(SkillImprovementConfig improvement, int skillLevel)
        {
            return GetTranslation("Skills", improvement.GetDescription(skillLevel));
        }
    }
}
