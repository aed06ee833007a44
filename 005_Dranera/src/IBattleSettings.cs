/*
 * Read-only battle setup: location, playback type, optional taunt, a lost-skills flag and a
 * multiwave flag.
 */
using Dranera.PocketTroopers.Common;

public interface IBattleSettings
{
	BattleLocationName BattleLocationName { get; }

	BattlePlaybackType BattlePlaybackType { get; }

	TauntName? Taunt { get; }

	bool IsPlayerHasLostSkills { get; }

	bool IsMultiwaveBattle { get; }
}
