using UnityEngine;

/// <summary>
/// Fills the ladder board with the participants of the opponent's ladder, one row each in the
/// server's order: place, army name and ladder level.
/// </summary>
public class LadderBoardPresenter : MonoBehaviour
{
    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private UILabel rowPrefab;

    private IAsyncOperation<LadderLeaderboardReceivedEventArgs> leaderboardOperation;

    public void Activate(LadderOpponent opponent)
    {
        leaderboardOperation = GameContext.Game.ComponentContainer.GetComponent<ILadderComponent>().GetLeaderboard(opponent.Id);
        leaderboardOperation.Succeeded += LadderComponent_GetLeaderboardSucceeded;
        leaderboardOperation.Send();
    }

    /// <summary>
    /// A leaderboard that arrives after this is not shown.
    /// </summary>
    public void Deactivate()
    {
        if (leaderboardOperation != null)
        {
            leaderboardOperation.Succeeded -= LadderComponent_GetLeaderboardSucceeded;
            leaderboardOperation = null;
        }

        ClearRows();
    }

    private void ClearRows()
    {
        Transform gridTransform = grid.transform;
        for (int i = gridTransform.childCount - 1; i >= 0; i--)
        {
            Destroy(gridTransform.GetChild(i).gameObject);
        }
    }

    private void LadderComponent_GetLeaderboardSucceeded(LadderLeaderboardReceivedEventArgs e)
    {
        leaderboardOperation = null;
        ClearRows();

        int place = 1;
        foreach (var participant in e.Leaderboard.Leaderboard)
        {
            var row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<UILabel>();
            row.text = string.Format("{0}. {1} {2}", place, participant.PlayerName, participant.LadderLevel);
            place++;
        }

        grid.Reposition();
    }
}
