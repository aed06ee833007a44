using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// The resurrection mode of the battle preparation: while active, its highlights mark the dead
/// soldiers. Tapping one of them completes the mode.
/// </summary>
public class ReanimationMode : MonoBehaviour
{
    public event Action Completed;

    public bool IsActive
    {
        get { return gameObject.activeInHierarchy; }
    }

    public List<ReanimationHighlight> Highlights
    {
        get { return GetComponentsInChildren<ReanimationHighlight>().ToList(); }
    }

    protected void OnEnable()
    {
        foreach (ReanimationHighlight highlight in Highlights)
        {
            highlight.HighlightTap += Highlight_HighlightTap;
        }
    }

    protected void OnDisable()
    {
        foreach (ReanimationHighlight highlight in Highlights)
        {
            highlight.HighlightTap -= Highlight_HighlightTap;
        }
    }

    private void Highlight_HighlightTap(SoldierIdentity soldierIdentity)
    {
        Action handler = Completed;
        if (handler != null)
        {
            handler();
        }
    }
}
