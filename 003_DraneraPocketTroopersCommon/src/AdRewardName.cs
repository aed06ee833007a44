/*
 * Names the kinds of reward an ad can grant, each pinned to an explicit number from 0 to 8.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum AdRewardName
    {
        Resource = 0,
        TrainSoldier = 1,
        HealSoldier = 2,
        GenerateRookies = 3,
        VipSubscription = 4,
        BattleConsumable = 5,
        BattleBonus = 6,
        GradeUpSoldier = 7,
        GradeUpSkill = 8
    }
}
