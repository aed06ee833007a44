/*
 * Wraps the ladder board presenter. The first Show activates it with the opponent from Setup, a
 * Show while active only repeats base.Show, and Hide deactivates it before closing.
 */
using UnityEngine;

public sealed class PopupLadderBoard : Popup
{
    [SerializeField]
    private LadderBoardPresenter ladderBoardPresenter;

    private LadderOpponent opponent;

    public override void Show()
    {
        if (IsActive)
        {
            base.Show();
            return;
        }

        base.Show();
        ladderBoardPresenter.Activate(opponent);
    }

    public override void Hide()
    {
        ladderBoardPresenter.Deactivate();
        base.Hide();
    }

    public void Setup(LadderOpponent ladderOpponent)
    {
        opponent = ladderOpponent; 
    }
}
