/*
 * Refills two grids of leader rows: the friends grid at once from local storage, and the global
 * grid when the server's reply arrives. Both go through ShowLeaders, which destroys the old rows,
 * adds one prefab copy per stats entry and repositions the grid.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Fills the leaderboards popup: the player's VK friends as the friends' stats storage holds them,
/// and the global leaderboard from the server.
/// </summary>
public class LeaderboardsPresenter : MonoBehaviour
{
    [SerializeField]
    private UIGrid friendsGrid;

    [SerializeField]
    private VKLeaderView friendLeaderPrefab;

    [SerializeField]
    private UIGrid globalGrid;

    [SerializeField]
    private LeaderView globalLeaderPrefab;

    public void UpdateLeaderboardsContent()
    {
        // The friends grid is filled synchronously, before the request is even sent.
        ShowLeaders(friendsGrid, friendLeaderPrefab, GameContext.Game.VkPlayersStatsStorage.GetPlayersStats());

        var operation = GameContext.Game.ComponentContainer.GetComponent<IPlayerComponent>().GetLeaderboards();
        operation.Succeeded += PlayerComponent_GetLeaderboardsSucceeded;
        operation.Send();
    }

    private static void ShowLeaders(UIGrid grid, LeaderView prefab, IEnumerable<PlayerStats> leaders)
    {
        Transform gridTransform = grid.transform;
        // Every existing row is destroyed before the new rows are added.
        for (int i = gridTransform.childCount - 1; i >= 0; i--)
        {
            Destroy(gridTransform.GetChild(i).gameObject);
        }

        foreach (var stats in leaders)
        {
            // GetComponent<LeaderView> also finds the VKLeaderView prefab, which is passed in as a
            // LeaderView.
            var view = NGUITools.AddChild(grid.gameObject, prefab.gameObject).GetComponent<LeaderView>();
            view.Initialize(stats);
        }

        grid.Reposition();
    }

    private void PlayerComponent_GetLeaderboardsSucceeded(LeaderboardsReceivedEventArgs e)
    {
        // Only the global board is shown; the rank and local boards of the same reply are not
        // used.
        ShowLeaders(globalGrid, globalLeaderPrefab, e.GlobalLeaderboard);
    }
}
