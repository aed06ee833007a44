/*
 * Names battle kinds with explicit values 1 to 10, skipping 7. The attribute silences an analyzer
 * rule that asks enums like this to be marked as flags.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.Common
{
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Reviewed.")]
    public enum BattleType
    {
        Simple = 1,
        Revenge = 2,
        CampaignMission = 3,
        FarmMission = 4,
        BossMission = 5,
        LadderMission = 6,
        VipCampaignMission = 8,
        DailyBossMission = 9,
        Tutorial = 10
    }
}
