/*
 * Shows one soldier model in a tappable slot and reports taps through the Selected event.
 * SetSoldier builds a UI soldier model, parents it under the soldier pivot and records the data.
 * RemoveSoldier destroys the model and any rank badge. The Soldier setter drives the input
 * controller's flag, so the slot becomes interactive when a soldier is set and stops when it is
 * cleared. IsInteractive can still override that flag afterwards.
 */
using UnityEngine;
using Dranera.PocketTroopers.Common.Simulation;

[RequireComponent(typeof(Collider))]
public class AbstractSoldierSlotView : MonoBehaviour
{
    [SerializeField]
    private InteractiveObjectInputController interactiveObject;

    [SerializeField]
    private Transform camPivot;

    [SerializeField]
    private Transform soldierPivot;

    private GameObject soldierGo;

    public event System.Action<AbstractSoldierSlotView> Selected;

    private AbstractSoldierData soldier;

    private RankLabelView rankView;

    /// <summary>
    /// Clearing the soldier here starts every slot non-interactive until a soldier is assigned.
    /// </summary>
    private void Awake()
    {
        Soldier = null;
    }

    private void Start()
    {
        interactiveObject.Tap += InteractiveObject_Tap;
    }

    public Transform CameraPivot
    {
        get { return camPivot; }
    }

    public AbstractSoldierData Soldier
    {
        get { return soldier; }
        private set
        {
            soldier = value;
            interactiveObject.IsInteractive = !(soldier == null);
        }
    }

    public Transform RankBadgePivot { get; private set; }

    public bool IsEmpty
    {
        get { return soldier == null; }
    }

    public bool IsInteractive
    {
        get { return interactiveObject.IsInteractive; }
        set { interactiveObject.IsInteractive = value; }
    }

    /// <summary>
    /// Any existing soldier is removed first, so its model and rank badge are destroyed rather than
    /// left under the pivot. The layer name goes through LayerMask.NameToLayer, so the model is
    /// built on that layer, RealtimeLight by default.
    /// </summary>
    public void SetSoldier(AbstractSoldierData newSoldier, string layer = "RealtimeLight")
    {
        if (soldier != null)
        {
            RemoveSoldier();
        }

        var soldierGameObject = SoldierAssembler.CreateUISoldier(newSoldier, LayerMask.NameToLayer(layer)).gameObject;
        SetupSlot(newSoldier, soldierGameObject);
    }

    public void RemoveSoldier()
    {
        if (soldierGo != null)
        {
            Destroy(soldierGo);
            soldierGo = null;
        }

        Soldier = null;

        if (rankView != null)
        {
            RankBadgePivot = null;
            Destroy(rankView.gameObject);
            rankView = null;
        }
    }

    /// <summary>
    /// Reads soldier.Level, so a soldier must already be set. The badge is instantiated from the
    /// given prefab and parented under the soldier pivot with an identity local transform. Its
    /// billboard pivot is then exposed through RankBadgePivot.
    /// </summary>
    public void ShowRankLabel(RankLabelView rankLabelView, Camera targetCamera)
    {
        rankView = (RankLabelView)Object.Instantiate(rankLabelView);
        RankBadgePivot = rankView.BillboardPivot;

        var rankViewTransform = rankView.transform;
        rankViewTransform.parent = soldierPivot;
        rankViewTransform.localScale = Vector3.one;
        rankViewTransform.localPosition = Vector3.zero;
        rankViewTransform.localRotation = Quaternion.identity;
        rankView.Init(targetCamera, soldier.Level);
    }

    private void SetupSlot(AbstractSoldierData soldier, GameObject soldierGameObject)
    {
        Soldier = soldier;
        soldierGo = soldierGameObject;

        SetupSoldierTransform();
    }

    private void SetupSoldierTransform()
    {
        soldierGo.transform.parent = soldierPivot;
        soldierGo.transform.localScale = Vector3.one;
        soldierGo.transform.localPosition = Vector3.zero;
        soldierGo.transform.localRotation = Quaternion.identity;
    }

    private void InteractiveObject_Tap(ObjectInteractionEventArgs e)
    {
        OnSoldierSlotViewPressed(this);
    }

    private void OnSoldierSlotViewPressed(AbstractSoldierSlotView slot)
    {
        if (Selected != null)
        {
            Selected(slot);
        }
    }
}
