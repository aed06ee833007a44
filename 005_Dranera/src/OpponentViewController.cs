/*
 * Shows an opponent's army in a 3D preview with its own camera and light. SetSoldiers fills the
 * slot views, rebuilding them only when the soldier array differs element by element from the one
 * shown last, and then centres the camera rig over the filled slots. ShowView and HideView switch
 * the camera and light on or off and subscribe or unsubscribe the slot selection and soldier
 * switcher events. Selecting a slot tweens the camera to that slot's pivot, disables slot input
 * and opens the opponent soldier preview screen, which receives this controller. ResetCamera
 * reverses that by re-enabling input and tweening back to the anchor.
 */
using System;
using UnityEngine;
using Math = System.Math;
using System.Collections.Generic;

public class OpponentViewController : EnemyPreviewController
{
    [SerializeField] private GameObject cameraRoot;
    [SerializeField] private Transform cameraAnchor;
    [SerializeField] private Camera cam;
    [SerializeField] private Light lights;
    [SerializeField] private Transform soldiersRoot;
    [SerializeField] private SoldierSlotView[] soldierSlotViews;
    [SerializeField] private Transform position4X3;
    [SerializeField] private Transform position3X2;
    [SerializeField] private Transform position16X9;
    [SerializeField] private SoldierSwitcher soldierSwitcher;
    [SerializeField] private OpponentSoldierInfoPresenter opponentSoldierInfoPresenter;
    [SerializeField] private RankLabelView rankLabelViewPrefab;
    [SerializeField] private float cameraTweenDuration = 2.0f;
    [SerializeField] private GameObject emptyArmyView;
    /// <summary>
    /// Soldier array shown last, kept as the same reference that was passed in. It is null until
    /// the first SetSoldiers call, so the first call always rebuilds the slots, even for an empty
    /// array.
    /// </summary>
    private SoldierData[] cachedOpponentData;

    private MenuScreensController ScreensController
    {
        get { return Singleton<MenuScreensController>.Instance; }
    }

    /// <summary>
    /// The view starts hidden; the soldiers root is placed once, from the camera aspect at
    /// start-up.
    /// </summary>
    protected void Start()
    {
        HideView();
        SetSoldiersRoot();
    }

    public void SetSoldiers(SoldierData[] soldiers)
    {
        // Each soldier needs its own slot view, so more soldiers than slots is rejected before any
        // slot is touched.
        if (this.soldierSlotViews.Length < soldiers.Length)
        {
            throw new InvalidOperationException(string.Format("Slots count: {0}, Soldiers count: {1}",
                this.soldierSlotViews.Length, soldiers.Length));
        }

        // Equal arrays (same reference, or same length with elements equal by the default
        // comparer) leave the current slots, rank labels and camera position untouched.
        if (!ArraysEqual(this.cachedOpponentData, soldiers))
        {
            InitializeSoldierSlots(soldiers);
        }
    }

    public override void ShowView()
    {
        this.cam.enabled = this.lights.enabled = true;
        AddEventHandlers();
    }

    public override void HideView()
    {
        this.cam.enabled = this.lights.enabled = false;
        RemoveEventHandlers();
    }

    /// <summary>
    /// Re-enables input on the occupied slots, which was disabled when a slot was selected, and
    /// moves the camera back to its anchor.
    /// </summary>
    public override void ResetCamera()
    {
        SetEnabledSlotsInput(true);
        TweenCamera(this.cameraAnchor);
    }

    private void InitializeSoldierSlots(SoldierData[] soldiers)
    {
        // Every slot is cleared first, so slots past the new soldier count are left empty rather
        // than keeping an earlier opponent's soldiers.
        DestroyOpponents();
        this.emptyArmyView.SetActive(soldiers.Length == 0);

        var slotList = new List<SoldierSlotView>();
        for (var i = 0; i < soldiers.Length; i++)
        {
            this.soldierSlotViews[i].SetSoldier(soldiers[i], "OpponentView");
            this.soldierSlotViews[i].ShowRankLabel(this.rankLabelViewPrefab, this.cam);
            slotList.Add(this.soldierSlotViews[i]);
        }

        // Only the filled slots, in slot order, are handed to the switcher, so forward and
        // backward moves skip empty slots.
        this.soldierSwitcher.Initialize(slotList);
        this.cachedOpponentData = soldiers;
        // Centring runs after the slots are filled, because it reads the positions of the first
        // and last filled slots.
        CenterCamera(soldiers.Length);
    }

    private void AddEventHandlers()
    {
        // Enabling the switcher here and disabling it in RemoveEventHandlers ties its input to
        // whether the view is shown.
        this.soldierSwitcher.IsEnabled = true;
        this.soldierSwitcher.MovedForward -= SoldierSwitcher_MoveForward;
        this.soldierSwitcher.MovedForward += SoldierSwitcher_MoveForward;
        this.soldierSwitcher.MovedBackward -= SoldierSwitcher_MoveBackward;
        this.soldierSwitcher.MovedBackward += SoldierSwitcher_MoveBackward;

        // Handlers are removed before they are added, because the soldier preview screen calls
        // ShowView again while the view is shown.
        foreach (SoldierSlotView slot in this.soldierSlotViews)
        {
            slot.Selected -= Slot_Selected;
            slot.Selected += Slot_Selected;
        }
    }

    private void RemoveEventHandlers()
    {
        this.soldierSwitcher.IsEnabled = false;
        this.soldierSwitcher.MovedForward -= SoldierSwitcher_MoveForward;
        this.soldierSwitcher.MovedBackward -= SoldierSwitcher_MoveBackward;

        foreach (SoldierSlotView slot in this.soldierSlotViews)
        {
            slot.Selected -= Slot_Selected;
        }
    }

    private void SetSoldiersRoot()
    {
        var position = this.position4X3.position;

        // Aspects within 0.01 of 16:9 (about 1.778) or 3:2 use their own root positions; any other
        // aspect, for example 4:3 (1.333) or 2.0, keeps the 4X3 position.
        if (EqualsApproximately(this.cam.aspect, 16.0f/9.0f))
        {
            position = this.position16X9.position;
        }
        else if (EqualsApproximately(this.cam.aspect, 1.5f))
        {
            position = this.position3X2.position;
        }

        this.soldiersRoot.position = position;
    }

    private void CenterCamera(int numberOfSoldiers)
    {
        var position = this.cameraRoot.transform.position;

        if (numberOfSoldiers > 0)
        {
            // Centres on the midpoint of the first and last filled slots along x; with slots at x
            // = -2 and x = 4 the rig moves to x = 1, keeping its y and z.
            var first = this.soldierSlotViews[0].transform.position.x;
            var last = this.soldierSlotViews[numberOfSoldiers - 1].transform.position.x;
            var center = (last + first)/2f;
            this.cameraRoot.transform.position = new Vector3(center, position.y, position.z);
        }
        else
        {
            // With no soldiers the rig's local x is set to 0.
            this.cameraRoot.transform.localPosition = new Vector3(0, position.y, position.z);
        }
    }

    private void DestroyOpponents()
    {
        foreach (var slot in this.soldierSlotViews)
        {
            slot.RemoveSoldier();
        }
    }

    private void UpdatePresenters(IUISoldierData soldier)
    {
        this.opponentSoldierInfoPresenter.ShowSoldier(soldier.ToAbstractSoldier());
    }

    private void TweenCamera(Transform to)
    {
        // A camera already within 0.01 units of the target is snapped, and its rotation copied,
        // instead of starting a tween.
        if (Vector3.Distance(this.cam.transform.position, to.position) < 0.01f)
        {
            this.cam.transform.position = to.position;
            this.cam.transform.rotation = to.rotation;
        }
        else
        {
            TweenTransform.Begin(this.cam.gameObject, this.cameraTweenDuration, this.cam.transform, to);
        }
    }

    private static bool ArraysEqual<T>(T[] array1, T[] array2)
    {
        // Two null arrays match here through ReferenceEquals; only one null means the arrays
        // differ.
        if (ReferenceEquals(array1, array2))
        {
            return true;
        }

        if (array1 == null || array2 == null)
        {
            return false;
        }

        if (array1.Length != array2.Length)
        {
            return false;
        }

        EqualityComparer<T> comparer = EqualityComparer<T>.Default;
        for (var i = 0; i < array1.Length; i++)
        {
            if (!comparer.Equals(array1[i], array2[i]))
            {
                return false;
            }
        }

        return true;
    }

    private static bool EqualsApproximately(float a, float b)
    {
        return Math.Abs(a - b) < 0.01f;
    }

    private void Slot_Selected(SoldierSlotView slot)
    {
        // Empty slots ignore selection.
        if (slot.IsEmpty)
        {
            return;
        }

        // TweenTransform is started directly rather than through TweenCamera, so selecting a slot
        // always tweens, even when the camera is already at the pivot.
        TweenTransform.Begin(this.cam.gameObject, this.cameraTweenDuration, this.cam.transform, slot.CameraPivot);
        // The switcher's current slot is set before the screen opens, so later forward and
        // backward moves start from the selected soldier.
        this.soldierSwitcher.SetCurrentObject(slot);
        ShowSoldierParametersScreen();
        UpdatePresenters(slot.Soldier);
    }

    private void ShowSoldierParametersScreen()
    {
        // Slot input stays off while the preview screen is open; ResetCamera turns it back on.
        SetEnabledSlotsInput(false);
        OpponentSoldierPreviewScreen screen = this.ScreensController.GetScreen<OpponentSoldierPreviewScreen>();
        screen.SetEnemyPreviewController(this);
        this.ScreensController.ShowScreen<OpponentSoldierPreviewScreen>();
    }

    private void SetEnabledSlotsInput(bool isEnabled)
    {
        foreach (var slot in this.soldierSlotViews)
        {
            // Only occupied slots have their interactivity changed; empty slots keep whatever
            // state they had.
            if (!slot.IsEmpty)
            {
                slot.IsInteractive = isEnabled;
            }
        }
    }

    /// <summary>
    /// Forward and backward moves are handled the same way: the camera tweens to the new slot's
    /// pivot and the info presenter shows its soldier.
    /// </summary>
    private void SoldierSwitcher_MoveBackward(SoldierSlotView slot)
    {
        TweenCamera(slot.CameraPivot);
        UpdatePresenters(slot.Soldier);
    }

    private void SoldierSwitcher_MoveForward(SoldierSlotView slot)
    {
        TweenCamera(slot.CameraPivot);
        UpdatePresenters(slot.Soldier);
    }
}
