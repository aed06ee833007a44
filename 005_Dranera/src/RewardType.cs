/// <summary>
/// Reward kinds numbered explicitly from 1, so a value of zero matches no named kind.
/// </summary>
public enum RewardType
{
    RealMoney = 1,
    VirtualMoney = 2,
    SkillPoints = 3,
    GameRating = 4
}
