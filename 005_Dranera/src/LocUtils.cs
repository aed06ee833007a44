/*
 * Gives soldier class names from the "SoldierInfo" group and passes on Loc's skill translations,
 * so both can be reached from one place.
 */
using Dranera.PocketTroopers.Common;

/// <summary>
/// Translations of the names of game things.
/// </summary>
public static class LocUtils
{
    public static readonly SoldierInfoTranslations SoldierInfo = new SoldierInfoTranslations();

    public static Loc.SkillTranslations Skill
    {
        get { return Loc.Skill; }
    }

    public class SoldierInfoTranslations
    {
        public string GetSoldierClassName(SoldierClass soldierClass)
        {
            // The key is the enum name that ToString gives for the class.
            return Loc.GetTranslation("SoldierInfo", soldierClass.ToString());
        }
    }
}
