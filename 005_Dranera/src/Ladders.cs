/*
 * Runs ladder battles. InitiateBattle asks the ladder component to start the selected ladder
 * mission; on success it moves the game to a battle location, and on error it raises
 * BattleInitiateFailed. Ladder opponents come from the summary storage, whose data changes are
 * relayed as LadderMissionsChanged, and the non-null opponents are handed out as runnables. Battle
 * results and leaving a battle are logged as ladder missions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Unity.Scheduler;

public class Ladders : BattleLauncher, IBattleInitiator, IHasRunnables
{
	private readonly Game game;

	private readonly LadderSummaryStorage ladderSummaryStorage;

	private readonly ILadderComponent ladderComponent;

	private readonly List<IRunnable> runnablesCache = new List<IRunnable>();

	/// <summary>
	/// Set by callers before InitiateBattle, and overwritten with the mission id when a battle
	/// location opens.
	/// </summary>
	public string SelectedLadderId { get; set; }

	/// <summary>
	/// True when at least one opponent entry is non-null; entries in the list may be null.
	/// </summary>
	public bool HasLadder
	{
		get
		{
			foreach (LadderOpponent ladderOpponent in ladderSummaryStorage.Entity.LadderOpponents)
			{
				if (ladderOpponent != null)
				{
					return true;
				}
			}
			return false;
		}
	}

	public bool IsLadderEnabledForPlayer
	{
		get
		{
			return ladderSummaryStorage.Entity.IsInitialized;
		}
	}

	public event Action<Ladders> LadderMissionsChanged;

	public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

	public Ladders(Game game, Player player, LadderSummaryStorage ladderSummaryStorage, ILadderComponent ladderComponent)
		: base(player, ladderComponent)
	{
		this.ladderComponent = ladderComponent;
		this.game = game;
		this.ladderSummaryStorage = ladderSummaryStorage;
		this.ladderSummaryStorage.DataChanged += LadderSummaryStorage_DataChanged;
	}

	/// <summary>
	/// Each call creates a new operation and subscribes to it before Send, so its handlers are in
	/// place before any reply.
	/// </summary>
	public void InitiateBattle()
	{
		InitiateLadderMissionOperation initiateLadderMissionOperation = ladderComponent.InitiateMission(SelectedLadderId);
		initiateLadderMissionOperation.Succeeded += ILadderComponent_InitiateMissionSucceeded;
		initiateLadderMissionOperation.InitiateBattleError += ILadderComponent_InitiateBattleError;
		initiateLadderMissionOperation.Send();
	}

	/// <summary>
	/// The same list is cleared and refilled on every call, so a caller must finish with one result
	/// before asking again; the list is empty while the storage is not ready.
	/// </summary>
	public IEnumerable<IRunnable> GetRunnables()
	{
		runnablesCache.Clear();
		if (ladderSummaryStorage.IsReadyToUse)
		{
			foreach (LadderOpponent ladderOpponent in ladderSummaryStorage.Entity.LadderOpponents)
			{
				if (ladderOpponent != null)
				{
					runnablesCache.Add(ladderOpponent);
				}
			}
		}
		return runnablesCache;
	}

	/// <summary>
	/// Returns the storage's own list, null entries included.
	/// </summary>
	public IList<LadderOpponent> GetLadders()
	{
		return ladderSummaryStorage.Entity.LadderOpponents;
	}

	public LadderOpponent GetLadder(string ladderId)
	{
		IList<LadderOpponent> ladderOpponents = ladderSummaryStorage.Entity.LadderOpponents;
		// Skips null entries; returns null when no opponent has the id.
		LadderOpponent ladder = ladderOpponents.FirstOrDefault((LadderOpponent ladderOpponent) => ladderOpponent != null && ladderOpponent.Id == ladderId);
		return ladder;
	}

	public void GoToBattleLocation(BattlePreparingStateData data)
	{
		SelectedLadderId = data.MissionId;
		// The location is built with the stored game and first-time playback, while the scene
		// change goes through GameContext.Game.
		BattleLocation newLocation = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
		GameContext.Game.ChangeLocation(newLocation, Scene.Ladder);
	}

	protected override void LogContinueBattleSucceeded(BattleResult result)
	{
		AnalyticLogger.LogBattle(BattleType.LadderMission, result);
	}

	protected override void LogLeaveBattle()
	{
		AnalyticLogger.LogBattle(BattleType.LadderMission, BattleResult.LeftBattle);
	}

	private void ILadderComponent_InitiateMissionSucceeded(BattlePreparingStateEventArgs e)
	{
		GoToBattleLocation(e.BattlePreparingStateData);
	}

	private void LadderSummaryStorage_DataChanged()
	{
		OnLadderMissionsChanged();
	}

	private void ILadderComponent_InitiateBattleError()
	{
		OnInitiateBattleError();
	}

	private void OnLadderMissionsChanged()
	{
		// Copied to a local so that a handler removed between the check and the call cannot cause
		// a null invoke.
		Action<Ladders> ladderMissionsChanged = LadderMissionsChanged;
		if (ladderMissionsChanged != null)
		{
			ladderMissionsChanged(this);
		}
	}

	private void OnInitiateBattleError()
	{
		Action<BattleInitiateFailedReason> initiateBattleError = BattleInitiateFailed;
		if (initiateBattleError != null)
		{
			// The component's error carries no detail, so the reason passed on is always Other.
			initiateBattleError(BattleInitiateFailedReason.Other);
		}
	}
}
