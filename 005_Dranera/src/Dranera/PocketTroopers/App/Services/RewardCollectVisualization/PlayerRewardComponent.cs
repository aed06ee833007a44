namespace Dranera.PocketTroopers.App.Services.RewardCollectVisualization
{
    /// <summary>
    /// A part of a player reward that is shown flying to its counter.
    /// </summary>
    public enum PlayerRewardComponent
    {
        Cash,
        SkillPoints,
        SoldierExperience
    }
}
