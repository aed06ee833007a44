/*
 * Displays one soldier from another army, with identity, active skills and stats, and lets the
 * player attack that army or go back. Awake caches the player's army, and Start wires the skill,
 * attack and back buttons and hands the slot switcher to the shared slots controller.
 * SetupPresenterOptions stores the battle initiator and availability flag, subscribes to slot
 * selection and initiator failures, then shows the soldier. ResetPresenterOptions undoes those
 * subscriptions and hides the slots view, so the two calls are meant to bracket each display.
 */
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public sealed class AnotherArmySoldierInfoPresenter : MonoBehaviour
{
	[SerializeField]
	private SoldierIdentityInfoView identityInfoView;

	[SerializeField]
	private BattleInitiationView battleInitiationView;

	[SerializeField]
	private UIEventButton backButton;

	[SerializeField]
	private ActiveSkillsView skillsView;

	[SerializeField]
	private OpponentStatsView opponentStatsView;

	[SerializeField]
	private SoldierSlotsSwitcher soldierSlotsSwitcher;

	private ISoldier soldier;

	private Army army;

	private IBattleInitiator battleInitiator;

	private bool isOpponentAvailable;

	private MenuScreensController ScreensController
	{
		get
		{
			return Singleton<MenuScreensController>.Instance;
		}
	}

	private AnotherArmySoldierSlotsController SlotsController
	{
		get
		{
			return Singleton<AnotherArmySoldierSlotsController>.Instance;
		}
	}

	private void Awake()
	{
		army = GameContext.Game.Player.Army;
	}

	private void Start()
	{
		skillsView.SkillSelected += SkillsView_SkillSelected;
		battleInitiationView.AttackButtonClick += AttackButton_Click;
		backButton.Click += BackButton_Click;
		SlotsController.Initialize(soldierSlotsSwitcher);
	}

	private void OnDestroy()
	{
		RemoveEventHandlers();
	}

	public void SetupPresenterOptions(ISoldier soldier, IBattleInitiator battleInitiator, bool isOpponentAvailable, MissionType missionType, bool canInitiateBattle)
	{
		// The attack control is enabled only when the caller allows it and an initiator exists; a
		// null initiator always disables attacking.
		battleInitiationView.Show(missionType, canInitiateBattle && battleInitiator != null);
		this.battleInitiator = battleInitiator;
		this.isOpponentAvailable = isOpponentAvailable;
		// Each call adds one subscription, so calling setup twice without a reset in between makes
		// ShowSoldier run twice per selection.
		SlotsController.SoldierSelected += SlotsController_SoldierSelected;
		AddEventHandlers();
		ShowSoldier(soldier);
	}

	public void ResetPresenterOptions()
	{
		SlotsController.SoldierSelected -= SlotsController_SoldierSelected;
		SlotsController.HideView();
		SlotsController.ResetCamera();
		// Unsubscribes from the initiator stored by the last setup, so it must run before a new
		// initiator replaces that field.
		RemoveEventHandlers();
	}

	public void ShowSoldier(ISoldier soldier)
	{
		// Rejects a null soldier before any view is touched.
		AssertUtils.NotNull(soldier, "soldier");
		this.soldier = soldier;
		identityInfoView.Show(this.soldier);
		skillsView.Initialize(soldier.ActiveSkillSlots, true);
		SlotsController.ShowView();
		opponentStatsView.Show(soldier, soldier.ActiveSkills);
	}

	private void ShowOpponentHasShieldHint()
	{
		Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("PopupConfirm", "CanNotAttackMessage"), Color.white);
	}

	private void AddEventHandlers()
	{
		if (battleInitiator != null)
		{
			battleInitiator.BattleInitiateFailed += BattleInitiator_InitiateBattleError;
		}
		// Only initiators that also implement IArena can report a shielded opponent, so other
		// initiators get just the generic failure handler.
		IArena arena = battleInitiator as IArena;
		if (arena != null)
		{
			arena.OpponentHasShieldError += Arena_OpponentHasShieldError;
		}
	}

	private void RemoveEventHandlers()
	{
		if (battleInitiator != null)
		{
			battleInitiator.BattleInitiateFailed -= BattleInitiator_InitiateBattleError;
		}
		IArena arena = battleInitiator as IArena;
		if (arena != null)
		{
			arena.OpponentHasShieldError -= Arena_OpponentHasShieldError;
		}
	}

	private void SlotsController_SoldierSelected(ISoldier soldier)
	{
		ShowSoldier(soldier);
	}

	private void SkillsView_SkillSelected(Skill skill)
	{
		PopupManager.ShowSkillInfo(skill, false, null, null);
	}

	private void BackButton_Click()
	{
		ScreensController.Back();
	}

	private void AttackButton_Click()
	{
		// Ready fighters are checked before availability: with zero ready fighters the army hint
		// shows even if the opponent is available.
		if (army.ReadyFighters.Length > 0)
		{
			if (isOpponentAvailable)
			{
				PersistentGenericSingleton<LoadingScreen>.Instance.Show();
				battleInitiator.InitiateBattle();
			}
			else
			{
				Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("PopupConfirm", "CanNotAttackMessage"), Color.white);
			}
		}
		else
		{
			Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint2"), Color.white);
		}
	}

	/// <summary>
	/// The reason is not inspected; every failure hides the loading screen opened by
	/// AttackButton_Click and returns to the map.
	/// </summary>
	private void BattleInitiator_InitiateBattleError(BattleInitiateFailedReason reason)
	{
		Logger.LogWarning("Battle log has not been received. Initialize Battle Error.", "UI", null);
		PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
		MenuScreensController.ShowMap(false);
	}

	/// <summary>
	/// Closes the loading screen so the shield hint is visible instead of a stuck loader.
	/// </summary>
	private void Arena_OpponentHasShieldError()
	{
		Logger.LogWarning("Battle log has not been received. Opponent has shield error", "UI", null);
		PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
		ShowOpponentHasShieldHint();
	}
}
