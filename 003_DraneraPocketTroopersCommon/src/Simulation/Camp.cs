namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represents battle camp.
    /// </summary>
    public enum Camp
    {
        /// <summary>
        /// Attacker is the default zero value.
        /// </summary>
        Attacker = 0,
        Defender = 1
    }
}
