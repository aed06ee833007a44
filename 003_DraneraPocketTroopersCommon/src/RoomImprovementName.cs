namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Identifies upgrades of rooms (i.e. Living Room level1, Living Room level2, etc)
    /// The same as Upgrade code in server configuration file.
    /// </summary>
    public enum RoomImprovementName
    {
        // gym
        BattleResurrection = 0,
        /// <summary>
        /// Values must keep matching the upgrade codes in the server config, since the two are
        /// treated as the same.
        /// </summary>
        BattleHealing = 1,
        SoundSystem = 2,

        // hq
        StrongBox = 3,
        LandingParachutes = 4,
        ReserveSupplies = 5,

        // hospital
        LivingSpace = 6,
        TrainingSpace = 7,
        MilitaryMedicine = 8,

        // warehouse
        WarehouseSpace = 9,

        /// <summary>
        /// Values 10 and 11 are not grouped under a room.
        /// </summary>
        AirStrike = 10, // battle improvements

        Arsenal = 11,

        TurretPrice = 12,

        Laboratory = 13,

        HQCageConnectivityRange = 14
    }
}
