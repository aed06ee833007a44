namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents skill slots states. 
    /// </summary>
    public enum SlotState
    {
        /// <summary>
        /// Locked is the default value zero, so an uninitialised slot reads as locked.
        /// </summary>
        Locked,
        Unlocked
    }
}
