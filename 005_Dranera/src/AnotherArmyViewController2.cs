/*
 * Shows an opponent's army in a separate 3D preview. Soldiers go into a fixed row of slot views,
 * and a dedicated camera and light are switched on and off with the view. Picking a soldier moves
 * the camera to it and opens a details screen. SetSoldiers fills the slots and centers the camera.
 * ShowView enables rendering and, one frame later, input handlers; HideView undoes both. The
 * soldier switcher and the slot Selected events drive the same camera move and details update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Obsolete("Duplicates AnotherArmyViewController")]
public sealed class AnotherArmyViewController2 : Singleton<AnotherArmyViewController2>, IEnemyPreviewController
{
    [SerializeField]
    private GameObject cameraRoot;

    [SerializeField]
    private Transform cameraAnchor;

    [SerializeField]
    private Camera cam;

    [SerializeField]
    private Light lights;

    [SerializeField]
    private Transform soldiersRoot;

    [SerializeField]
    private SoldierSlot[] soldierSlotViews;

    [SerializeField]
    private Transform position4X3;

    [SerializeField]
    private Transform position3X2;

    [SerializeField]
    private Transform position16X9;

    [SerializeField]
    private SoldierSwitcher soldierSwitcher;

    [SerializeField]
    private AnotherArmySoldierInfoPresenter opponentSoldierInfoPresenter;

    [SerializeField]
    private RankLabelView rankLabelViewPrefab;

    [SerializeField]
    private GameObject emptyArmyView;

    [SerializeField]
    private float cameraTweenDuration = 2f;

    /// <summary>
    /// Last array passed to InitializeSoldierSlots; SetSoldiers compares against it to skip
    /// rebuilding when the same soldiers arrive again.
    /// </summary>
    private SoldierData[] cachedOpponentData;

    private MenuScreensController ScreensController
    {
        get
        {
            return MenuScreensController.Instance;
        }
    }

    private void Start()
    {
        // Hiding first makes the preview camera and light start disabled; the soldier row is then
        // placed for the camera's aspect ratio.
        this.HideView();
        this.SetSoldiersRoot();
    }

    public void SetSoldiers(SoldierData[] soldiers)
    {
        // Each soldier needs its own slot, so more soldiers than slots is rejected; soldiers must
        // be non-null because its Length is read here.
        if (soldierSlotViews.Length < soldiers.Length)
        {
            throw new InvalidOperationException(string.Format("Slots count: {0}, Soldiers count: {1}", soldierSlotViews.Length, soldiers.Length));
        }

        // Equal arrays leave the current slots and camera untouched; equal means the same
        // reference, or the same length with element-wise equality.
        if (!ArraysEqual(this.cachedOpponentData, soldiers))
        {
            this.InitializeSoldierSlots(soldiers);
        }
    }

    public void ShowView()
    {
        StartCoroutine(this.ShowViewCoroutine());
    }

    public void HideView()
    {
        // Stopping coroutines cancels a pending ShowViewCoroutine, so a hide in the same frame as
        // a show cannot have handlers added after it.
        this.StopAllCoroutines();
        this.cam.enabled = this.lights.enabled = false;

        this.RemoveEventHandlers();
    }

    public void ResetCamera()
    {
        this.SetEnabledSlotsInput(true);
        // Turns slot input back on, since selecting a soldier disabled it, and returns the camera
        // to the overview anchor.
        this.TweenCamera(this.cameraAnchor);
    }

    /// <summary>
    /// Null equals only null; otherwise the lengths must match and each pair must be equal by
    /// EqualityComparer&lt;T&gt;.Default, so two arrays holding the same three SoldierData
    /// references match.
    /// </summary>
    private static bool ArraysEqual<T>(T[] array1, T[] array2)
    {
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
        for (int i = 0; i < array1.Length; i++)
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
        // Matches aspect ratios with a 0.01 tolerance: an aspect of 1.77 differs from 16/9 (about
        // 1.778) by less than 0.01, so it counts as 16:9.
        return Math.Abs(a - b) < 0.01f;
    }

    private void InitializeSoldierSlots(SoldierData[] soldiers)
    {
        // Clearing every slot first means slots beyond the new count end up empty instead of
        // keeping earlier soldiers.
        this.DestroyOpponents();
        this.emptyArmyView.SetActive(soldiers.Length == 0);

        List<SoldierSlot> activeSlots = new List<SoldierSlot>();

        // Soldiers fill slots in order from index 0: with 3 soldiers and 5 slots, only slots 0 to
        // 2 are filled and passed to the switcher.
        for (int i = 0; i < soldiers.Length; i++)
        {
            SoldierSlot slot = soldierSlotViews[i];
            slot.SetSoldier(soldiers[i], "OpponentView");
            slot.ShowRankLabel(this.rankLabelViewPrefab, this.cam);
            activeSlots.Add(slot);
        }

        this.soldierSwitcher.Initialize(activeSlots);

        this.cachedOpponentData = soldiers;
        this.CenterCamera(soldiers.Length);
    }

    private void AddEventHandlers()
    {
        this.soldierSwitcher.IsEnabled = true;
        this.soldierSwitcher.MovedForward += this.SoldierSwitcher_MoveForward;
        this.soldierSwitcher.MovedBackward += this.SoldierSwitcher_MoveBackward;

        foreach (SoldierSlot slot in this.soldierSlotViews)
        {
            slot.Selected += this.Slot_Selected;
        }
    }

    private void RemoveEventHandlers()
    {
        this.soldierSwitcher.IsEnabled = false;
        this.soldierSwitcher.MovedForward -= this.SoldierSwitcher_MoveForward;
        this.soldierSwitcher.MovedBackward -= this.SoldierSwitcher_MoveBackward;

        foreach (SoldierSlot slot in this.soldierSlotViews)
        {
            slot.Selected -= this.Slot_Selected;
        }
    }

    private void SetSoldiersRoot()
    {
        var position = this.position4X3.position;

        // Only 16:9 and 3:2 have their own anchors; any other aspect, such as 4:3 or 16:10 (1.6),
        // uses the 4X3 position.
        if (EqualsApproximately(this.cam.aspect, (16f / 9f)))
        {
            position = this.position16X9.position;
        }
        else if (EqualsApproximately(this.cam.aspect, (3f / 2f)))
        {
            position = this.position3X2.position;
        }

        this.soldiersRoot.position = position;
    }

    private void CenterCamera(int numberOfsoldiers)
    {
        var cameraRootPosition = this.cameraRoot.transform.position;

        // The camera root moves to the x midpoint of the first and last used slots, keeping y and
        // z: slots at x = -2 and x = 4 give 1.
        if (numberOfsoldiers > 0)
        {
            var x1 = this.soldierSlotViews[0].transform.position.x;
            var x2 = this.soldierSlotViews[numberOfsoldiers - 1].transform.position.x;

            var centerX = (x2 + x1) / 2;

            this.cameraRoot.transform.position = new Vector3(centerX, cameraRootPosition.y, cameraRootPosition.z);
        }
        else
        {
            // With no soldiers, x is reset to 0 relative to the parent.
            this.cameraRoot.transform.localPosition = new Vector3(0, cameraRootPosition.y, cameraRootPosition.z);
        }
    }

    private void DestroyOpponents()
    {
        foreach (SoldierSlot slot in this.soldierSlotViews)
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
        // Within 0.01 units of the target, the camera snaps to its position and rotation instead
        // of starting a tween.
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

    private IEnumerator ShowViewCoroutine()
    {
        this.cam.enabled = this.lights.enabled = true;

        // Handlers attach only on the next frame, so a selection in the same frame the view is
        // shown is not handled.
        yield return null;

        this.AddEventHandlers();
    }

    private void Slot_Selected(SoldierSlotSelectedEventArgs e)
    {
        SoldierSlot slot = e.Slot;

        // Empty slots are ignored, so clicking a vacant position does nothing.
        if (slot.IsEmpty)
        {
            return;
        }

        TweenTransform.Begin(this.cam.gameObject, this.cameraTweenDuration, this.cam.transform, slot.CameraPivot);
        this.soldierSwitcher.SetCurrentObject(slot);
        this.ShowSoldierParametersScreen();
        this.UpdatePresenters(slot.Soldier);
    }

    private void ShowSoldierParametersScreen()
    {
        // Slot clicks stay off while the details screen is open; ResetCamera turns them back on.
        this.SetEnabledSlotsInput(false);

        var screen = this.ScreensController.GetScreen<AnotherArmySoldierPreviewScreen>();
        screen.SetEnemyPreviewController(this);
        this.ScreensController.ShowScreen<AnotherArmySoldierPreviewScreen>();
    }

    private void SetEnabledSlotsInput(bool isEnabled)
    {
        foreach (SoldierSlot slot in this.soldierSlotViews)
        {
            if (!slot.IsEmpty)
            {
                slot.IsInteractive = isEnabled;
            }
        }
    }

    /// <summary>
    /// Moving backward and forward behave the same: the camera goes to the slot's pivot and the
    /// details show its soldier.
    /// </summary>
    private void SoldierSwitcher_MoveBackward(SoldierSlot slot)
    {
        this.TweenCamera(slot.CameraPivot);
        this.UpdatePresenters(slot.Soldier);
    }

    private void SoldierSwitcher_MoveForward(SoldierSlot slot)
    {
        this.TweenCamera(slot.CameraPivot);
        this.UpdatePresenters(slot.Soldier);
    }
}
