/*
 * Previews the arena's selected opponent. Awake takes the arena from the game context, and Start
 * hands it, with a back-to-map callback, to the preview presenter. Each Show primes the soldier
 * preview screen for a PvP mission against that opponent, copying whether the opponent is
 * available, and then displays the opponent.
 */
using UnityEngine;

/// <summary>
/// This screen shows story opponent army preview.
/// </summary>
public sealed class OpponentArmyPreviewScreen : MenuScreen
{
    [SerializeField]
    private OpponentArmyPreviewPresenter opponentArmyPreviewPresenter;

    private IArena arena;

    protected override void Awake()
    {
        base.Awake();

        this.arena = GameContext.Game.Arena;
    }

    private void Start()
    {
        this.opponentArmyPreviewPresenter.Initialize(this.arena, this.BackButtonEventHandler);
    }

    public override void Show()
    {
        base.Show();

        var screen = ScreensController.GetScreen<AnotherArmySoldierPreviewScreen>();
        screen.BattleInitiator = this.arena;
        screen.IsOpponentAvailable = this.arena.SelectedOpponent.IsAvailable;
        screen.MissionType = MissionType.Pvp;
        screen.CanInitiateMission = true;
        this.opponentArmyPreviewPresenter.ShowOpponent(this.arena.SelectedOpponent);
    }

    public override void Hide()
    {
        base.Hide();

        this.opponentArmyPreviewPresenter.HideOpponent();
    }

    private void BackButtonEventHandler()
    {
        MenuScreensController.ShowMap(false);
    }
}
