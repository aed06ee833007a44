using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// Flight properties of weapon projectiles.
/// </summary>
public static class WeaponProperties
{
    private const float BULLET_SPEED = 40f;

    private const float ROCKET_SPEED = 15f;

    /// <summary>
    /// Rockets fly slower than bullets; the attack type does not change the speed.
    /// </summary>
    public static float GetBulletStartSpeed(WeaponName weapon, WeaponAttackType attackType)
    {
        switch (weapon)
        {
            case WeaponName.RocketLauncher:
            case WeaponName.RocketLauncher1:
            case WeaponName.RocketLauncher2:
            case WeaponName.PanzerFaust:
            case WeaponName.AtlasRocket:
            case WeaponName.Bazooka:
            case WeaponName.SignalRocket:
                return ROCKET_SPEED;
            default:
                return BULLET_SPEED;
        }
    }
}
