using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// Names of the game's sounds.
/// </summary>
public static class AudioKeys
{
    public enum UISfx
    {
        Victory,
        Defeat,
        Upgrade
    }

    /// <summary>
    /// The military base's sounds; each trigger in the base's scene names its own.
    /// </summary>
    public enum MilitaryBaseSFX
    {
    }

    /// <summary>
    /// The sound of a weapon's shot hitting: "Hit" followed by the weapon's name.
    /// </summary>
    public static string GetWeaponHitEffectSFX(WeaponName weapon)
    {
        return "Hit" + weapon;
    }
}
