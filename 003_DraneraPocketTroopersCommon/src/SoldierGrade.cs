namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents possible grades of soldiers
    /// </summary>
    public enum SoldierGrade
    {
        /// <summary>
        /// Grades rise with the number, so comparisons such as "not less than" can use the numeric
        /// value.
        /// </summary>
        Common = 0,
        Uncommon = 1,
        Rare = 2,
        Epic = 3,
        Legendary = 4,
    }
}
