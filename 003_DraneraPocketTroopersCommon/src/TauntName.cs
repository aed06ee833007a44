namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents possible taunts.
    /// </summary>
    public enum TauntName
    {
        /// <summary>
        /// Values start at 1, so a default zero is not a valid taunt.
        /// </summary>
        Campfire = 1,
        Rocket = 2,
        Compactor = 3,
        Bowling = 4
    }
}
