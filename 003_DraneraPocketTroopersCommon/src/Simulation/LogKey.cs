/*
 * Names the keys used for battle log values, with explicit numbers 0 to 6, 8 to 11 and 16 to 24.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represents Keys which are common for battle log values.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Reviewed.")]
    public enum LogKey
    {
        Damage = 0,
        DamageItem = 1,
        Heal = 2,
        HealItem = 3,
        Position = 4,
        Target = 5,
        TargetPosition = 6,
        /// <summary>
        /// Weapon is 8, so 7 is unassigned.
        /// </summary>
        Weapon = 8,
        Money = 9,
        Parameter = 10,
        Amount = 11,
        /// <summary>
        /// 12 to 15 are unassigned, so DiscardInvisibility sits at 16.
        /// </summary>
        DiscardInvisibility = 16,
        Grenade = 17,
        AttackerHealItem = 18,
        AttackerDamageItem = 19,
        TargetSrcPos = 20,
        IncreaseAmountParameter = 21,
        IncreaseValue = 22,
        DecreaseAmountParameter = 23,
        DecreaseValue = 24,
    }
}
