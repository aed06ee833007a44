namespace Dranera.PocketTroopers.Common.Configuration
{
    /// <summary>
    /// Represents possible room parameters that can be enhanced by imporovements.
    /// </summary>
    public enum RoomImprovementParameterName
    {
        /// <summary>
        /// The members are numbered implicitly, so inserting one shifts every member after it.
        /// </summary>
        Capacity,
        SpeedFactor,
        Count,
        Damage,
        Area,
        Duration,
        Value1,
        SimultaneousProduction
    }
}
