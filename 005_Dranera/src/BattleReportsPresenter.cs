/*
 * SetupReports either shows the cached history at once or waits for one load from the server,
 * unsubscribing when it arrives. ShowReports sorts the reports once and keeps that array, so row
 * i, button i and reports[i] all refer to the same battle.
 */
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Fills the battle reports screen: one row per report of the player's battle history, newest
/// first, each with a button that replays that battle. The history is loaded from the server when
/// it is not up to date.
/// </summary>
public class BattleReportsPresenter : MonoBehaviour
{
    [SerializeField]
    private UILabel[] reportLabels;

    [SerializeField]
    private UIEventButton[] replayButtons;

    private BattleReport[] reports = new BattleReport[0];

    private BattleHistory BattleHistory
    {
        get { return GameContext.Game.BattleHistory; }
    }

    private void Awake()
    {
        for (int i = 0; i < replayButtons.Length; i++)
        {
            // A fresh copy per pass, so each button's lambda keeps its own index instead of the
            // loop's final value.
            int index = i;
            replayButtons[i].Click += () => ReplayButton_Click(index);
        }
    }

    public void SetupReports()
    {
        if (BattleHistory.IsHistoryUpToDate)
        {
            ShowReports();
            return;
        }

        // Subscribed before LoadHistory, so a load that finishes during the call still reaches the
        // handler.
        BattleHistory.BattlesHistoryLoaded += BattleHistory_BattlesHistoryLoaded;
        BattleHistory.LoadHistory();
    }

    private void ShowReports()
    {
        reports = BattleHistory.BattleReports.OrderByDescending(report => report.CreatedAt).ToArray();
        for (int i = 0; i < reportLabels.Length; i++)
        {
            // Rows past the report count are hidden: with 5 labels and 3 reports, rows 3 and 4 go
            // dark.
            bool hasReport = i < reports.Length;
            reportLabels[i].gameObject.SetActive(hasReport);
            if (hasReport)
            {
                BattleReport report = reports[i];
                string role = report.IsAttacker ? "attacked" : "defended";
                reportLabels[i].text = string.Format("{0} {1} {2}", report.OpponentName, role, report.Result);
            }
        }

        for (int i = 0; i < replayButtons.Length; i++)
        {
            replayButtons[i].gameObject.SetActive(i < reports.Length);
        }
    }

    private void BattleHistory_BattlesHistoryLoaded()
    {
        BattleHistory.BattlesHistoryLoaded -= BattleHistory_BattlesHistoryLoaded;
        ShowReports();
    }

    private void ReplayButton_Click(int index)
    {
        // A button can outnumber the reports, so its index is checked before use.
        if (index < reports.Length)
        {
            BattleHistory.ReplayBattle(reports[index].BattleId);
        }
    }
}
