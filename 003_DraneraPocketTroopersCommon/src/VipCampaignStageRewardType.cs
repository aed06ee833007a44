/*
 * Stage reward types numbered 0 to 5 in order. Small is the default value.
 */
namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Represents reward types.
    /// </summary>
    public enum VipCampaignStageRewardType
    {
        Small = 0,
        Medium = 1,
        Large1 = 2,
        Large2 = 3,
        Large3 = 4,
        Large4 = 5
    }
}
