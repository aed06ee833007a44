using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// A place of the military base where a soldier stands, in a room. The soldier is drawn on the
/// given layer; a tap on the slot raises Selected while the slot is interactive. The camera pivot
/// is where the camera looks at the soldier from.
/// </summary>
public class SoldierSlot : MonoBehaviour
{
    [SerializeField]
    private RoomName roomName;

    [SerializeField]
    private bool isLocked;

    [SerializeField]
    private Transform soldierPivot;

    [SerializeField]
    private Transform cameraPivot;

    [SerializeField]
    private InteractiveObjectInputController interactiveObject;

    private RankLabelView rankLabel;

    public event Action<SoldierSlotSelectedEventArgs> Selected;

    public RoomName RoomName
    {
        get { return roomName; }
    }

    public bool IsLocked
    {
        get { return isLocked; }
    }

    public Transform SoldierPivot
    {
        get { return soldierPivot; }
    }

    public Transform CameraPivot
    {
        get { return cameraPivot; }
    }

    public Soldier Soldier { get; private set; }

    public bool IsEmpty
    {
        get { return Soldier == null; }
    }

    public bool IsInteractive
    {
        get { return interactiveObject.IsInteractive; }
        set { interactiveObject.IsInteractive = value; }
    }

    protected void Awake()
    {
        interactiveObject.Tap += InteractiveObject_Tap;
    }

    public void SetSoldier(Soldier soldier, string layerName)
    {
        Soldier = soldier;
        soldierPivot.gameObject.layer = LayerMask.NameToLayer(layerName);
    }

    /// <summary>
    /// Another army's soldier is only shown, so it gets no components to send requests with.
    /// </summary>
    public void SetSoldier(SoldierData soldierData, string layerName)
    {
        SetSoldier(new Soldier(soldierData, null, null, new GameConfigProvider()), layerName);
    }

    /// <summary>
    /// Puts a copy of the rank label over the soldier, turned to the camera.
    /// </summary>
    public void ShowRankLabel(RankLabelView rankLabelViewPrefab, Camera cam)
    {
        rankLabel = Instantiate(rankLabelViewPrefab);
        rankLabel.transform.parent = soldierPivot;
        rankLabel.transform.localPosition = Vector3.zero;
        rankLabel.Init(cam, Soldier.Level);
    }

    public void RemoveSoldier()
    {
        Soldier = null;
        if (rankLabel != null)
        {
            Destroy(rankLabel.gameObject);
            rankLabel = null;
        }
    }

    private void InteractiveObject_Tap(ObjectInteractionEventArgs e)
    {
        if (Selected != null)
        {
            Selected(new SoldierSlotSelectedEventArgs(this));
        }
    }
}
