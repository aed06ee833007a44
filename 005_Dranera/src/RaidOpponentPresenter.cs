/*
 * Handles the raid opponent reroll button. A click shows a progress overlay, listens for the
 * arena's reply and asks it to reroll the selected opponent. On success, the opponent's army
 * preview, the opponent switcher and the info view are rebuilt from the new data.
 */
using UnityEngine;

public sealed class RaidOpponentPresenter : MonoBehaviour
{
    [SerializeField]
    private OpponentSwitcher opponentSwitcher;

    [SerializeField]
    private OpponentArmyPreviewView view;

    private Arena arena;

    private AnotherArmyViewController2 OpponentViewController
    {
        get
        {
            return AnotherArmyViewController2.Instance;
        }
    }

    private void Awake()
    {
        this.arena = GameContext.Game.Arena;
    }

    private void Start()
    {
        view.RerollButtonClick += View_RerollButtonClick;
    }

    private void Arena_OpponentNotFoundError()
    {
        // Both outcomes remove both handlers, so each reroll request is handled once and later
        // arena events don't reach this presenter.
        arena.OpponentNotFoundError -= Arena_OpponentNotFoundError;
        arena.RaidOpponentRerolled -= Arena_RaidOpponentRerolled;

        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        UIHintController.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint8"), Color.white);
    }

    private void Arena_RaidOpponentRerolled(OpponentData data)
    {
        arena.OpponentNotFoundError -= Arena_OpponentNotFoundError;
        arena.RaidOpponentRerolled -= Arena_RaidOpponentRerolled;

        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();

        arena.SelectedOpponent.RaidOpponentData.IsAvailable = true;

        // Hiding before showing keeps the preview controller's input handlers from being attached
        // twice while its soldiers are replaced.
        OpponentViewController.HideView();
        OpponentViewController.SetSoldiers(data.RaidOpponentData.Soldiers.ToArray());
        OpponentViewController.ShowView();

        this.opponentSwitcher.Initialize(arena.ActiveOpponents);
        this.opponentSwitcher.SetCurrentObject(arena.SelectedOpponent);
        this.view.UpdateArmyInfo(data);
    }

    private void View_RerollButtonClick()
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();

        // Handlers are added before the request, so a reply raised during the call is still
        // caught.
        this.arena.OpponentNotFoundError += Arena_OpponentNotFoundError;
        this.arena.RaidOpponentRerolled += Arena_RaidOpponentRerolled;
        this.arena.RerollRaidOpponent(this.arena.SelectedOpponent.RaidOpponentData.Id);
    }
}
