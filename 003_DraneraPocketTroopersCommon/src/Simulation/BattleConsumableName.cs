namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represents possible battle consumables.
    /// </summary>
    public enum BattleConsumableName
    {
        Healing = 0,
        Resurrection = 1,
        /// <summary>
        /// An air strike effect does not take a character as its damage target.
        /// </summary>
        AirStrike = 2, //Currently air strike effect doesn't accept character as damage target
        FriendsSoldiersHelp = 3,
    }
}
