/// <summary>
/// Reward kinds starting at Gold = 1, so default(RewardItemType), 0, matches no member.
/// </summary>
public enum RewardItemType
{
    Gold = 1,
    Cash,
    SkillPoints,
    GameRating
}
