namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represents possible weapon names in the World of Pocket Troopers.
    /// Found in the table @ 2900_Items_Skills.infotable:WeaponName
    /// </summary>
    public enum WeaponName
    {
        /// <summary>
        /// Values start at 1000 so they never overlap SkillName values; the rest follow implicitly,
        /// so append new weapons only at the end.
        /// </summary>
        None = 1000,
        Knife,
        AssaultRifle1,
        Minigun1,
        RocketLauncher1,
        SniperRifle1,
        Shotgun1,
        AssaultRifle2,
        ArmyGun,
        AssaultRifle3,
        Shotgun2,
        Shotgun3,
        MolotovCocktail,
        Minigun2,
        Minigun3,
        BlindnessGrenade1,
        SniperRifle2,
        DeafenGrenade,
        /// <summary>
        /// Quadrocopter groups with the rocket launcher for teleportation.
        /// </summary>
        Quadrocopter, // For teleportation reasons aggregates rocket launcher
        ShockingLauncher,
        NapalmLauncher,
        Stone,
        Shocker,
        PoisonGrenade,
        LaserRifle,
        AssaultRifleM14,
        Magnum1,
        SignalGun,
        SniperRifle3,
        Magnum2,
        Shotgun4,
        AssaultRifle4,
        RocketLauncher2,
        Minigun4,
        BlindnessGrenade2,
        BlindnessGrenade3,
        VacuumGrenade,
        AssaultRifleF2000,
        Katana,
        Guitar,
        TwinSniperRifle,
        HookShotgun,
        GatlingLaser,
        MP5,
        PingPongPaddle,
        SafariGun,
        MK,
        NoisyCricket,
        RPK,
        Savage,
        BrowningM2HB,
        Mosin,
        MentalSpoon,
        Grubermaschine,
        Kettie,
        Glock18c,
        BossAssaultRifleF2000,
        BossGatlingLaser,
        BossHookShotgun,
        BossKatana,
        BossTwinSniperRifle,
        BossRocketLauncher2,
        /// <summary>
        /// This weapon is appended after the bosses so that earlier values keep their numbers.
        /// </summary>
        Wakizashi,
        Springfield,
    }
}
