/*
 * Previews an opponent army and lets the player attack, go back, reroll, or switch between arena
 * opponents. Start caches the player's army and the arena and wires view buttons, and Initialize
 * sets the battle initiator and back handler once. ShowOpponent subscribes to slot selection and
 * to initiator and arena events, fills the opponent switcher when the initiator is an arena, and
 * shows the opponent. HideOpponent removes those subscriptions. Rerolls and opponent switches flow
 * through the arena, whose events update the stored opponentData that attacks and rerolls read.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class OpponentArmyPreviewPresenter : MonoBehaviour
{
	[SerializeField]
	private OpponentArmyPreviewView view;

	[SerializeField]
	private StringSwitcher opponentsSwitcher;

	private IBattleInitiator battleInitiator;

	private Army army;

	private System.Action backButtonEventHandler;

	private bool isPresenterInitialized;

	private OpponentData opponentData;

	private Arena arena;

	private AnotherArmySoldierSlotsController SlotsController
	{
		get
		{
			return Singleton<AnotherArmySoldierSlotsController>.Instance;
		}
	}

	private MenuScreensController ScreensController
	{
		get
		{
			return Singleton<MenuScreensController>.Instance;
		}
	}

	private void Start()
	{
		army = GameContext.Game.Player.Army;
		arena = GameContext.Game.Arena;
		view.AttackButtonClick += View_AttackButtonClick;
		view.BackButtonClick += View_BackButtonClick;
		view.RerollButtonClick += View_RerollButtonClick;
	}

	private void OnDestroy()
	{
		RemoveEventHandlers();
	}

	public void Initialize(IBattleInitiator targetBattleInitiator, System.Action backButtonHandler)
	{
		// Only the first call takes effect; later calls keep the original initiator and back
		// handler.
		if (!isPresenterInitialized)
		{
			backButtonEventHandler = backButtonHandler;
			battleInitiator = targetBattleInitiator;
			isPresenterInitialized = true;
		}
	}

	public void ShowOpponent(OpponentData opponentInfo)
	{
		// The opponent switcher is visible only for arena battles, since only the arena supplies a
		// list of active opponents.
		bool isArena = battleInitiator is IArena;
		opponentsSwitcher.gameObject.SetActive(isArena);
		if (isArena)
		{
			InitializeSoldierSwitcher(arena.ActiveOpponents, opponentInfo);
		}
		// Paired with the removal in HideOpponent; showing twice without hiding doubles the
		// handler.
		SlotsController.SoldierSelected += SlotsController_SoldierSelected;
		AddEventHandlers();
		SetCurrentOpponent(opponentInfo);
		SlotsController.ShowView();
	}

	public void HideOpponent()
	{
		RemoveEventHandlers();
		view.HideView();
		SlotsController.SoldierSelected -= SlotsController_SoldierSelected;
		SlotsController.HideView();
	}

	private void SetCurrentOpponent(OpponentData opponentInfo)
	{
		opponentData = opponentInfo;
		view.UpdateArmyInfo(opponentInfo);
		// Feeds the opponent's soldiers to the slot controller, whose selection opens the soldier
		// preview screen.
		SlotsController.SetSoldiers(opponentInfo.RaidOpponentData.Soldiers);
	}

	private void InitializeSoldierSwitcher(IList<OpponentData> opponents, OpponentData currentOpponent)
	{
		// Builds the switcher's entries from raid opponent ids in arena order, then moves it to
		// the current opponent's id.
		string[] opponentIds = new string[opponents.Count];
		for (int i = 0; i < opponents.Count; i++)
		{
			opponentIds[i] = opponents[i].RaidOpponentData.Id;
		}
		opponentsSwitcher.Initialize(opponentIds);
		opponentsSwitcher.SetCurrentObject(currentOpponent.RaidOpponentData.Id);
	}

	private void Reroll()
	{
		PersistentGenericSingleton<ProgressHUD>.Instance.Show();
		// The progress HUD stays up until the arena reports either a rerolled opponent or an
		// opponent-not-found error, and both handlers hide it.
		arena.RerollRaidOpponent(opponentData.RaidOpponentData.Id);
	}

	private void AddEventHandlers()
	{
		if (battleInitiator != null)
		{
			battleInitiator.BattleInitiateFailed += BattleInitiator_InitiateBattleError;
		}
		// The type test uses the initiator, but subscriptions go to the arena cached in Start, so
		// those handlers rely on that shared instance.
		if (battleInitiator is IArena)
		{
			arena.OpponentHasShieldError += Arena_OpponentHasShieldError;
			arena.RaidOpponentRerolled += Arena_RaidOpponentRerolled;
			arena.OpponentNotFoundError += Arena_OpponentNotFoundError;
			opponentsSwitcher.MovedBackward += OpponentsSwitcher_Switched;
			opponentsSwitcher.MovedForward += OpponentsSwitcher_Switched;
		}
	}

	private void RemoveEventHandlers()
	{
		if (battleInitiator != null)
		{
			battleInitiator.BattleInitiateFailed -= BattleInitiator_InitiateBattleError;
		}
		if (battleInitiator is IArena)
		{
			arena.OpponentHasShieldError -= Arena_OpponentHasShieldError;
			arena.RaidOpponentRerolled -= Arena_RaidOpponentRerolled;
			arena.OpponentNotFoundError -= Arena_OpponentNotFoundError;
			opponentsSwitcher.MovedBackward -= OpponentsSwitcher_Switched;
			opponentsSwitcher.MovedForward -= OpponentsSwitcher_Switched;
		}
	}

	private void ShowOpponentHasShieldHint()
	{
		Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("PopupConfirm", "CanNotAttackMessage"), Color.white);
	}

	private void BattleInitiator_InitiateBattleError(BattleInitiateFailedReason reason)
	{
		Logger.LogWarning("Battle log has not been received. Initialize Battle Error.", "UI", null);
		PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
		// Unlike the single-soldier presenter, this path calls ShowMap with true.
		MenuScreensController.ShowMap(true);
	}

	private void Arena_OpponentHasShieldError()
	{
		Logger.LogWarning("Battle log has not been received. Opponent has shield error", "UI", null);
		PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
		// Marking the opponent unavailable makes later attack clicks show the shield hint without
		// contacting the server.
		if (opponentData.RaidOpponentData != null)
		{
			opponentData.RaidOpponentData.IsAvailable = false;
		}
		ShowOpponentHasShieldHint();
	}

	private void Arena_RaidOpponentRerolled(OpponentData opponentData)
	{
		PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
		this.opponentData = opponentData;
		AnotherArmySoldierPreviewScreen screen = ScreensController.GetScreen<AnotherArmySoldierPreviewScreen>();
		// The preview screen receives the rerolled opponent's availability, while the opponent
		// still selected in the arena is set back to available before the switcher is rebuilt
		// around it.
		screen.IsOpponentAvailable = opponentData.IsAvailable;
		arena.SelectedOpponent.RaidOpponentData.IsAvailable = true;
		InitializeSoldierSwitcher(arena.ActiveOpponents, arena.SelectedOpponent);
		SetCurrentOpponent(opponentData);
	}

	private void Arena_OpponentNotFoundError()
	{
		PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
		Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint8"), Color.white);
	}

	private void OpponentsSwitcher_Switched(string opponentId)
	{
		// The arena owns the selection; the presenter then shows whatever the arena reports as
		// selected.
		arena.SelectOpponent(opponentId);
		SetCurrentOpponent(arena.SelectedOpponent);
	}

	private void View_AttackButtonClick()
	{
		if (army.ReadyFighters.Length > 0)
		{
			// With ready fighters and an available opponent the loading screen opens and the
			// battle starts; an unavailable opponent gets the shield hint and no call is made.
			if (opponentData.IsAvailable)
			{
				PersistentGenericSingleton<LoadingScreen>.Instance.Show();
				battleInitiator.InitiateBattle();
			}
			else
			{
				ShowOpponentHasShieldHint();
			}
		}
		else
		{
			Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint2"), Color.white);
		}
	}

	private void View_BackButtonClick()
	{
		if (backButtonEventHandler != null)
		{
			backButtonEventHandler();
		}
	}

	private void View_RerollButtonClick()
	{
		Reroll();
	}

	private void SlotsController_SoldierSelected(ISoldier soldier)
	{
		// The chosen soldier is set on the preview screen before it is shown, so it opens with
		// that soldier.
		AnotherArmySoldierPreviewScreen screen = Singleton<MenuScreensController>.Instance.GetScreen<AnotherArmySoldierPreviewScreen>();
		screen.Soldier = soldier;
		Singleton<MenuScreensController>.Instance.ShowScreen<AnotherArmySoldierPreviewScreen>();
	}
}
