namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents possible wounds in the World of Pocket Troopers.
    /// Found in the table @ 1500_Wounds.infotable
    /// </summary>
    public enum WoundName
    {
        /// <summary>
        /// None is zero, so a default value means the soldier is unwounded; higher numbers are more
        /// severe.
        /// </summary>
        None = 0,
        Scratch = 1,
        Light = 2,
        Medium = 3,
        Serious = 4,
        Critical = 5,
        MinorWound = 6,
        Wound3 = 7,
        Wound4 = 8,
    }
}
