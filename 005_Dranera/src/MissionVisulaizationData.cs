/// <summary>
/// What the mission briefing shows: the mission, where it comes from, its type and whether the
/// player has a VIP subscription.
/// </summary>
public class MissionVisulaizationData
{
    public MissionVisulaizationData(IBattleInitiator battleInitiator, MissionSummary mission, MissionEnemySummary enemy, MissionType missionType, bool isVipSubscriptionActive)
    {
        BattleInitiator = battleInitiator;
        Mission = mission;
        Enemy = enemy;
        MissionType = missionType;
        IsVipSubscriptionActive = isVipSubscriptionActive;
    }

    public IBattleInitiator BattleInitiator { get; private set; }

    public MissionSummary Mission { get; private set; }

    public MissionEnemySummary Enemy { get; private set; }

    public MissionType MissionType { get; private set; }

    public bool IsVipSubscriptionActive { get; private set; }
}
