using Dranera.PocketTroopers.Common;

/// <summary>
/// The setup of one battle: where it is fought, how it is shown, the mission it belongs to and
/// whether it is fought wave by wave through the preparation screen. Taunt is null when none is
/// set; a battle fought wave by wave gets its taunt with the last wave.
/// </summary>
public class BattleSettings : IBattleSettings
{
    public BattleSettings(BattleLocationName battleLocationName, BattlePlaybackType battlePlaybackType, TauntName? taunt, bool isMultiwaveBattle, string missionId)
    {
        BattleLocationName = battleLocationName;
        BattlePlaybackType = battlePlaybackType;
        Taunt = taunt;
        IsMultiwaveBattle = isMultiwaveBattle;
        MissionId = missionId;
    }

    public BattleLocationName BattleLocationName { get; private set; }

    public BattlePlaybackType BattlePlaybackType { get; private set; }

    public TauntName? Taunt { get; set; }

    public bool IsPlayerHasLostSkills { get; private set; }

    public bool IsMultiwaveBattle { get; private set; }

    public string MissionId { get; private set; }
}
