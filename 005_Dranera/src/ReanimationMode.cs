using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// The resurrection mode of the battle preparation: while active, a highlight with the soldier's
/// silhouette stands on the cell of each dead soldier of the player's squad. Tapping one of them
/// resurrects the soldier and completes the mode.
/// </summary>
public class ReanimationMode : BattlePreparationModeBase
{
    [SerializeField]
    private ReanimationHighlight highlightPrefab;

    public event Action Completed;

    public override BattlePreparationMode Mode
    {
        get { return BattlePreparationMode.Resurrection; }
    }

    public bool IsActive
    {
        get { return gameObject.activeInHierarchy; }
    }

    public List<ReanimationHighlight> Highlights
    {
        get { return GetComponentsInChildren<ReanimationHighlight>().ToList(); }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        foreach (BattleSoldier soldier in PlayerSquad.Soldiers.Where(soldier => soldier.IsDead))
        {
            ReanimationHighlight highlight = Instantiate(highlightPrefab);
            highlight.transform.parent = transform;
            highlight.transform.position = SoldierSelector.Grid.GetCellPositionByCoords(soldier.Position);
            highlight.gameObject.SetActive(true);
            highlight.Initialize(soldier.Identity);
            highlight.ShowSoldierSilhouette(soldier);
            highlight.HighlightTap += Highlight_HighlightTap;
        }
    }

    /// <summary>
    /// The highlights, and the silhouettes on them, leave with the mode.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        foreach (ReanimationHighlight highlight in GetComponentsInChildren<ReanimationHighlight>(true))
        {
            Destroy(highlight.gameObject);
        }
    }

    private void Highlight_HighlightTap(SoldierIdentity soldierIdentity)
    {
        BattlePreparation.ReanimateSoldier(soldierIdentity);
        Action handler = Completed;
        if (handler != null)
        {
            handler();
        }
    }
}
