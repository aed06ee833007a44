using System;
using UnityEngine;

/// <summary>
/// A recruit's place on the recruitment field. The soldier model stands in the slot view it wraps;
/// a tap raises Selected, and Select/Deselect mark the recruit the player looks at.
/// </summary>
public class SoldierCreationSlotView : MonoBehaviour
{
    [SerializeField]
    private AbstractSoldierSlotView slotView;

    public event Action<SoldierCreationSlotView> Selected;

    public SoldierCreationData Rookie { get; private set; }

    public bool IsSelected { get; private set; }

    public Transform CameraPivot
    {
        get { return slotView.CameraPivot; }
    }

    public bool IsInteractive
    {
        get { return slotView.IsInteractive; }
        set { slotView.IsInteractive = value; }
    }

    private void Awake()
    {
        slotView.Selected += SlotView_Selected;
    }

    public void SetSoldier(SoldierCreationData rookie)
    {
        Rookie = rookie;
        slotView.SetSoldier(rookie);
    }

    public void Clear()
    {
        Rookie = null;
        IsSelected = false;
        slotView.RemoveSoldier();
    }

    public void Select()
    {
        IsSelected = true;
    }

    public void Deselect()
    {
        IsSelected = false;
    }

    private void SlotView_Selected(AbstractSoldierSlotView view)
    {
        Action<SoldierCreationSlotView> handler = Selected;
        if (handler != null)
        {
            handler(this);
        }
    }
}
