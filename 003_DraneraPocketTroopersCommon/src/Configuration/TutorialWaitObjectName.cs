/*
 * Names the objects a tutorial can wait on. Values 0 to 5 are implicit, and later members are
 * pinned to 8, 9, 12, 14 and 15.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.Common.Configuration
{
    /// <summary>
    /// Each member is a single named value, not a combinable bit, so the Flags suggestion is
    /// suppressed.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Reviewed.")]
    public enum TutorialWaitObjectName
    {
        RoomScreenAttackButton,
        CampaignButton,
        BattleHealButton,
        BattleReanimationButton,
        BattleAirStrikeButton,
        GoButton,
        /// <summary>
        /// Pinned to 8, so 6 and 7 are unassigned. Casting them gives undefined values.
        /// </summary>
        RoomScreenHomeButton = 8,
        HospitalRoom = 9,
        TroopersListButton = 12,
        TrainButton = 14,
        BaseImprovementsShopButton = 15
    }
}
