/*
 * Keeps an ordered list of item components laid out by a grid inside a clipped, draggable panel,
 * and scrolls that panel by starting a spring toward a world position. Items come either from this
 * object's existing children on first use or from Add/Insert, which reparent each one under the
 * grid, subscribe to its Drag event and give it a back-reference. Layout writes cell-spaced local
 * positions from list order and then asks the grid to reposition; deferred adds and removes only
 * mark the layout stale, and the next scroll call rebuilds it. In snap mode a finished drag, a
 * removal or a mode change picks the item nearest the clip centre, keeps it out of the unsnappable
 * edge items and springs to it. When the spring finishes, the left/right buttons are re-enabled
 * according to the edge reached and SnappedToItem is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[AddComponentMenu("Dranera/UI/Controls/ScrollListController")]
[RequireComponent(typeof(UIListItemsGrid))]
public class UIScrollListController : MonoBehaviour, IUIScrollList, IUISnappingScrollList
{
    #region Private constants

    const float EPSILON = 0.001f;

    //To make swipes mor sensitive
    const float MOMENTUM_COEFFICIENT = 0.1f;
    #endregion

    #region Inspector set variables

    /// <summary>
    /// When true, a finished drag settles on an item, ScrollForward/ScrollBackward work and button
    /// control is possible; change it at runtime through Snap so the side effects run.
    /// </summary>
    [SerializeField]
    protected bool snap;
    [SerializeField]
    protected UIScrollView                      draggablePanel;
    [SerializeField]
    protected UIPanel                           associatedPanel;
    [SerializeField]
    protected UIListItemsGrid                   grid;
    [SerializeField]
    protected bool                              controlWithButtons;
    [SerializeField]
    protected UIEventButton                     scrollLeftButton;
    [SerializeField]
    protected UIEventButton                     scrollRightButton;
    /// <summary>
    /// Number of items ScrollForward and ScrollBackward move by; the resulting index is clamped to
    /// the list bounds.
    /// </summary>
    [SerializeField]
    protected int                               scrollStep;
    /// <summary>
    /// When false and snapping, extremeItemsCount items at each end cannot be snapped to, so the
    /// clip region never shows empty space past the first or last item.
    /// </summary>
    [SerializeField]
    protected bool                              allowEmptinessAtTheEdges;
    #endregion

    #region Private variables

    readonly List<IUIScrollListItem>            items =
                                                    new List<IUIScrollListItem>();

    /// <summary>
    /// Items at each end excluded from snapping: half the on-screen item count rounded down when
    /// snapping, else 0. Example: clip width 500 and cell width 100 give 5 on screen, so 2 are
    /// excluded at each end.
    /// </summary>
    int                                         extremeItemsCount;
    /// <summary>
    /// Set false by deferred Insert/Remove and by Clear; ScrollTo and ScrollToItem rebuild the
    /// layout first when it is false.
    /// </summary>
    bool                                        contentsLayoutIsUpdated;

    Transform                                   associatedPanelTransform;
    /// <summary>
    /// 0 means not yet computed; MaxSolidItemOnScreenCount fills it lazily.
    /// </summary>
    int                                         maxSolidItemOnScreenCount;
    bool                                        isDragEnabled = true;

    /// <summary>
    /// Transforms of the first and last snappable items, cached by CacheExtremeItems and used by
    /// Position as the ends of the scroll range; both null when no item is snappable.
    /// </summary>
    Transform                                   firstSnappingItem;
    Transform                                   lastSnappingItem;

    //Note: when a script is not enabled in a prefab, Awake does not called. But, again, Awake must not called
    //      in a case when a prfab is instantiated into a scene somewhere, so one cannot set order-dependent 
    //      stuff inside Awake.
    bool childrenAdded;

    //Has been implemented because of the bug with broken positiones after manipulations with IsDragEnabled
    Vector3 inititalPanelPosition;
    /// <summary>
    /// Captured in Awake together with the position so RefreshListPosition can restore both.
    /// </summary>
    UIDrawCall.Clipping initialCliping;
    #endregion

    #region Interface
    public event Action<IUIScrollListItem> SnappedToItem;
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
    /// <summary>
    /// Setting false recomputes extremeItemsCount from the stored on-screen count, which stays 0
    /// (giving 0 extremes) until SetSolidItemsOnScreenCount has run.
    /// </summary>
    public bool AllowEmptinessAtTheEdges
    {
        get
        {
            return allowEmptinessAtTheEdges;
        }
        set
        {
            if(value)
            {
                allowEmptinessAtTheEdges = true;
                extremeItemsCount = 0;
            }
            else
            {
                allowEmptinessAtTheEdges = false;
                SetExtremeItemsNumber();
            }
        }
    }
    /// <summary>
    /// The setter also validates the buttons, may force snapping on and (un)subscribes the click
    /// handlers.
    /// </summary>
    public bool ControlWithButtons
    {
        get
        {
            return controlWithButtons;
        }

        set
        {
            OnControlWithButtonsStateChanged(value);
        }
    }
    public UIScrollView DraggablePanel { get { return draggablePanel; } }
    
    /// <summary>
    /// Cached on first access; requires associatedPanel to be assigned.
    /// </summary>
    private Transform AssociatedPanelTransform
    {
        get
        {
            if(!associatedPanelTransform)
            {
                associatedPanelTransform = associatedPanel.cachedTransform;
            }
            return associatedPanelTransform;
        }
    }
    /// <summary>
    /// Because 0 triggers recomputation, a computed value of 0 (clip length under half a cell, e.g.
    /// 40 / 100 rounds to 0) is recomputed on every access.
    /// </summary>
    private int MaxSolidItemOnScreenCount
    {
        get
        {
            if(maxSolidItemOnScreenCount == 0)
            {
                SetSolidItemsOnScreenCount();
            }
            return maxSolidItemOnScreenCount;
        }
    }
    #endregion

    #region Unity-methods
    protected void Awake()
    {
        if(grid == null)
        {
            grid = GetComponent<UIListItemsGrid>();
        }
        // Set before any items are added, so every later grid reposition uses this mode.
        grid.RepositionAccordingToInitialPosition = true;
        
        // Insert may already have registered the children if it ran before Awake.
        if(!childrenAdded)
        { 
            AddChildrenAsItems();
        }

        // Records this object's world position and the draggable panel's clipping for
        // RefreshListPosition.
        inititalPanelPosition = transform.position;
        initialCliping = draggablePanel.GetComponent<UIPanel>().clipping;
    }
    protected void OnEnable()
    {
        // Plain assignment, so these callbacks replace whatever was assigned to the scroll view
        // and scroll bars before.
        SetDragFinishedDelegate();

        if(snap && controlWithButtons)
        {
            CheckEnableScrollButtons();
            // Handlers are removed before being added, so repeated enabling never subscribes
            // twice.
            AddControlButtonsEventHandlers(true);
        }

        grid.CellSizeChanged += Grid_CellSizeChanged;
    }
    protected void OnDisable()
    {
        if(snap && controlWithButtons)
        {
            AddControlButtonsEventHandlers(false);
        }
        grid.CellSizeChanged -= Grid_CellSizeChanged;
    }   
    #endregion

    #region IEnumerable interface methods

    public IEnumerator<IUIScrollListItem> GetEnumerator()
    {
        return items.GetEnumerator();
    }
    #endregion

    #region IUIScrollList interface
    public int Count
    {
        get
        {
            return items.Count;
        }
    }
    public bool IsDragEnabled
    {
        get
        {
            return isDragEnabled;
        }
        set
        {
            isDragEnabled = value;
            Logger.Log(string.Format("IsDragEnabled changed to : {0}", value), "CONTROLLERS");
        }
    }
    /// <summary>
    /// Normalised position within the snapping range: 0 when the first snappable item is centred, 1
    /// when the last one is; always 0 when not snapping.
    /// </summary>
    public float Position
    {
        get
        {
            if(snap)
            {
                // No snappable item, or only one, leaves no range to divide by.
                if(firstSnappingItem == null || ReferenceEquals(firstSnappingItem, lastSnappingItem))
                {
                    return 0;
                }
                
                // GetDistanceToTheCenterWithSign zeroes the scroll view's momentum; saving and
                // restoring it lets Position be read during a swipe without stopping it.
                Vector3 momentum = draggablePanel.currentMomentum;
                float signedDistanceToTheCenter = GetDistanceToTheCenterWithSign(firstSnappingItem);
                draggablePanel.currentMomentum = momentum;
                // Signs cancel in the division. Example: horizontal, cells 100 apart, 5 snappable
                // items: range is 0 − 400 = −400; once the last is centred the first sits 400 left
                // of centre, so −400 / −400 = 1.
                float scrollRange = grid.ElementsArrangement == UIListItemsGrid.Arrangement.Horizontal ?
                                        firstSnappingItem.position.x - lastSnappingItem.position.x :
                                        firstSnappingItem.position.y - lastSnappingItem.position.y;
                return signedDistanceToTheCenter / scrollRange;
            }
            return 0;
        }
    }
    public IUIScrollListItem this[int itemIndex]
    {
        get
        {
            return items[itemIndex];
        }
    }
    /// <summary>
    /// Compares by reference, whereas PositionOf and Insert use List.Contains and IndexOf, which
    /// compare with Equals.
    /// </summary>
    public bool Contains(IUIScrollListItem item)
    {
        foreach(IUIScrollListItem containedItem in items)
        {
            if(ReferenceEquals(item, containedItem))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns −1 when the item is not in the list.
    /// </summary>
    public int PositionOf(IUIScrollListItem item)
    {
        if(!items.Contains(item))
        {
            return -1;
        }

        return items.IndexOf(item);
    }
    public void Add(IUIScrollListItem item, bool repositionImmediately = true)
    {
        Insert(item, items.Count, repositionImmediately);
    }
    public void Insert(IUIScrollListItem item, int position, bool repositionImmediately = true)
    {
        // A duplicate is ignored with a warning; the list keeps its existing position.
        if(items.Contains(item))
        {
            Debug.LogWarning(string.Format("Attempt to add at the position {0} the item, which is already " +
                                           "exists at the position {1}", position, items.IndexOf(item)));
            return;
        }

        // Out-of-range positions are clamped instead of rejected. Example: position 7 in a 5-item
        // list becomes 5, an append.
        if(position < 0 || position > items.Count)
        {
            int positionClamped = Mathf.Clamp(position, 0, items.Count);
            Debug.LogWarning(string.Format("You try to insert an item into position {0}, while extreme available " +
                                           "positions are {1} and {2}. Position has been clamped to {3}", 
                                            position, 0, items.Count, positionClamped));
            position = positionClamped;
        }

        // Existing children are registered first, so they take the lower positions ahead of the
        // new item.
        if(!childrenAdded)
        { 
            AddChildrenAsItems();
        }

        Component component = item as Component;
        if(component == null)
        {
            throw new MissingComponentException(string.Format("Trying to add the item of type {0} into the " +
                                                "scroll list has failed. Item must be a component of some game object, " +
                                                "so it must be of type Component as well.", item.GetType().Name));
        }

        if(position == items.Count)
        {
            items.Add(item);
        }
        else
        {
            items.Insert(position, item);
        }
        // Reparenting under the grid is what lets grid.Reposition lay the item out.
        component.transform.parent = grid.transform;

        SetupItemAndListRelations(item, true);

        // With a deferred insert, the next ScrollTo or ScrollToItem rebuilds the layout.
        if(repositionImmediately)
        {
            // Each item's local position is rewritten from its list index before the grid
            // repositions.
            SetupItemsPositionsOrder();
            RepositionItems();
        }
        else
        {
            contentsLayoutIsUpdated = false;
        }

        if(snap && controlWithButtons)
        {
            CheckEnableScrollButtons();
        }
    }
    public void Remove(IUIScrollListItem item, bool repositionImmediately = true, bool toDestroy = false)
    {
        Component  itemComponent = item as Component;
        if(itemComponent == null)
        {
            throw new MissingComponentException(string.Format("Attempt to remove the item of type {0} from " +
                                                "the scroll list has failed. Item must be a component of some " +
                                                "game object, so it must be of type Component as well.", item.GetType().Name));
        }

        // List.Remove does nothing if the item is absent, but the item is still unlinked below.
        items.Remove(item);
        SetupItemAndListRelations(item, false);

        if(toDestroy)
        {
            Destroy(itemComponent.gameObject);
        }

        //Note: It is prohibited to delete snapped element without snapping to the closest one
        repositionImmediately = ReferenceEquals(item, SnappedItem) || repositionImmediately;

        if(repositionImmediately)
        {
            RepositionItems();
        }
        else
        {
            contentsLayoutIsUpdated = false;
        }

        // With button control the list re-snaps right away, so SnappedItem never stays on the
        // removed item.
        if(snap && controlWithButtons)
        {
            SnapToClosestAvailableItem();
            CheckEnableScrollButtons();
        }
    }
    /// <summary>
    /// Unlike Insert, an out-of-range index throws rather than being clamped.
    /// </summary>
    public void Remove(int position, bool repositionImmediately = true, bool toDestroy = false)
    {
        if(position < 0 || position >= items.Count)
        {
            throw new ArgumentException(string.Format("You try to remove an item from the position {0}, while there are only " +
                                                       "items with position from {1} to {2} in the scroll list yet.", 
                                                        position, 0, items.Count));
        }
        Remove(items[position], repositionImmediately, toDestroy);
    }
    /// <summary>
    /// Speed 1000 makes the spring jump almost at once. On an empty list the clamp yields −1 and
    /// ScrollToItem(int) returns early.
    /// </summary>
    public void UpdateContents(int itemPosition)
    {
        SetupItemsPositionsOrder();
        RepositionItems();

        itemPosition = Mathf.Clamp(itemPosition, 0, items.Count - 1);
        ScrollToItem(itemPosition, 1000);
    }
    public void ScrollToItem(IUIScrollListItem item, float speedFactor = 8.0f)
    {
        // Note: becouse of the fact that UIScrollView calculates using velocity instaed of current position it is unable 
        // to do smooth transition between current position and designated one for any velocities.
        // So to avoid that side effect we use speedFactor.

        if(snap && extremeItemsCount > 0)
        {
            // Moves the target into the snappable range. Example: 10 items with 2 extremes: index
            // 0 becomes 2 and index 9 becomes 7.
            item = GetExtremeAvailableToSnapToItem(item);
        }
        
        if(!contentsLayoutIsUpdated)
        {
            SetupItemsPositionsOrder();
            RepositionItems();
        }

        // The target is read after any relayout so the item's world position is current.
        Vector3 transformPosition = ((Component)item).transform.position;
        ScrollToPosition(transformPosition, speedFactor);

        if(snap)
        {
            // SnappedItem changes now, before the spring finishes; OnSpringFinished raises
            // SnappedToItem later.
            SnappedItem = item;

            if(controlWithButtons)
            {
                // Both buttons stay disabled during the spring; OnSpringFinished re-enables them
                // according to the edge reached.
                scrollRightButton.isEnabled = scrollLeftButton.isEnabled = false;
            }
        }
    }
    /// <summary>
    /// Does nothing on an empty list; an out-of-range index is clamped with a warning.
    /// </summary>
    public void ScrollToItem(int index, float speedFactor = 8.0f)
    {
        if(items.Count == 0)
        {
            return;
        }

        if(index < 0 || index >= items.Count)
        {
            Debug.LogWarning(string.Format("Attempt to scroll to the item with the index {0}, while indexes " +
                                           "of all elements of the scroll list are closed within [{1},{2}]", 
                                            index, 0, items.Count - 1));
            index = Mathf.Clamp(index, 0, items.Count - 1);
        }

        IUIScrollListItem item = items[index];
        ScrollToItem(item, speedFactor);
    }

    /// <summary>
    /// listPosition runs from 0 (first item) to 1 (last). In snap mode it picks the nearest item,
    /// otherwise a proportional offset.
    /// </summary>
    public void ScrollTo(float listPosition, float speedFactor = 8.0f)
    {
        if(!contentsLayoutIsUpdated)
        {
            SetupItemsPositionsOrder();
            RepositionItems();
        }

        Vector3 target;

        if(snap)
        {
            int itemsCount = items.Count;
            // Items are treated as evenly spaced over [0,1]. Example: 5 items give step 0.25; for
            // 0.6 the loop skips 0, 0.25 and 0.5, stops at 0.75 and picks index 2 because 0.6 −
            // 0.5 = 0.1 is less than 0.75 − 0.6 = 0.15. A tie goes to the later item.
            float step = 1.0f / (itemsCount - 1);
            // If listPosition is above every item's position, the loop never breaks and the last
            // item stays selected.
            int itemclosestToTheCenter = itemsCount - 1;
            for(int i = 0; i < itemsCount; i++)
            {
                float currentItemListPosition = i * step;

                if(currentItemListPosition < listPosition)
                {
                    continue;
                }

                float prevItemListPosition = (i-1) * step;
                if(i > 0 && listPosition - prevItemListPosition < currentItemListPosition - listPosition)
                {
                    itemclosestToTheCenter = i - 1;
                }
                else
                {
                    itemclosestToTheCenter = i;
                }
                break;
            }

            target = ((Component)items[itemclosestToTheCenter]).transform.position;
        }
        else
        {
            bool                isHorizontal = grid.ElementsArrangement == UIListItemsGrid.Arrangement.Horizontal;
            // Start point: the clip centre shifted by half the clip length minus half a cell.
            Vector3             listCenter = GetInitialListPosition(isHorizontal);
            float               maxLocalOffset = GetMaxLocalOffset(isHorizontal);
            // Example: a max offset of 350 and listPosition 0.5 give an offset of 175, applied as
            // −x when horizontal and +y when vertical, in the panel's own axes.
            float               showingPartOffset = listPosition * maxLocalOffset;
            Vector3             offsetVector = isHorizontal ? new Vector3(-showingPartOffset, 0, 0) :
                                                              new Vector3(0f, showingPartOffset, 0);

            target = listCenter + AssociatedPanelTransform.TransformDirection(offsetVector);

            //To neutralaze a rotation of the panel
            Vector3 localTarget = AssociatedPanelTransform.InverseTransformPoint(target);
            target = AssociatedPanelTransform.TransformPoint(localTarget);
        }

        ScrollToPosition(target, speedFactor);
    }

    /// <summary>
    /// Restores the position and clipping recorded in Awake; uses the scroll view's cached panel,
    /// falling back to GetComponent when it is null.
    /// </summary>
    public void RefreshListPosition()
    {
        transform.position = inititalPanelPosition;
        UIPanel panel = draggablePanel.panel ?? draggablePanel.GetComponent<UIPanel>();
        panel.clipping = initialCliping;
    }

    /// <summary>
    /// Returns the clip centre moved by (clip length − cell length) / 2 along +x when horizontal or
    /// −y when vertical, in the panel parent's axes. Example: clip 500 and cell 100 give an offset
    /// of 200.
    /// </summary>
    private Vector3 GetInitialListPosition(bool isHorizontal)
    {
        //to get the top(left) of scroll window
        float            scrollSideLenth = isHorizontal ? associatedPanel.baseClipRegion.z :
                                                            associatedPanel.baseClipRegion.w;
        float            cellSideLenth = isHorizontal ? grid.CellWidth : grid.CellHeight;
        float            initialOffset = (scrollSideLenth - cellSideLenth) / 2;

        Vector3          listPureCenter = GetPureScrollListCenter();
        Vector3          initialOffsetVector = isHorizontal ? new Vector3(initialOffset, 0, 0) :
                                                              new Vector3(0, -initialOffset, 0);
        Vector3 listCenter = listPureCenter + AssociatedPanelTransform.parent.TransformDirection(initialOffsetVector);

        return listCenter;
    }

    /// <summary>
    /// Requires a non-empty list because items[0] is read. Example: 10 items 100 apart horizontally
    /// span 900; a clip of 500 and half-cell 50 give 900 − 500 − 50 = 350.
    /// </summary>
    private float GetMaxLocalOffset(bool isHorizontal)
    {
        Vector3          firstItemLocalPosition = ((Component)items[0]).transform.localPosition;
        Vector3          lastItemLocalPosition = ((Component)items[items.Count - 1]).transform.localPosition;

        //to move_
        float positionToMoveTo = isHorizontal ? lastItemLocalPosition.x - firstItemLocalPosition.x : 
                                                lastItemLocalPosition.y - firstItemLocalPosition.y;

        float scrollSideLenth = isHorizontal ? associatedPanel.baseClipRegion.z :
                                                associatedPanel.baseClipRegion.w;
        float cellSideHalfLength = isHorizontal ? grid.CellWidth / 2 :
                                                    grid.CellHeight / 2;

        //exclude last which should be in the middle + rightSize_
        float maxLocalOffset = (positionToMoveTo - scrollSideLenth - cellSideHalfLength);
        return maxLocalOffset;
    }

    /// <summary>
    /// Items are unlinked first, and SetScrollList(null) also detaches each one from its parent.
    /// The components are copied out before items.Clear so they can still be destroyed afterwards.
    /// </summary>
    public void Clear(bool toDestroy = false)
    {
        foreach(IUIScrollListItem item in items)
        {
            SetupItemAndListRelations(item, false);
        }

        Component[] components = null;
        if(toDestroy)
        {
            components = new Component[items.Count];
            for(int i = 0; i < items.Count; i++)
            {
                components[i] = items[i] as Component;
            }
        }

        items.Clear();
        // Marked stale so the next scroll call rebuilds the layout.
        contentsLayoutIsUpdated = false;
        
        if(toDestroy)
        {
            foreach(Component itemComponent in components)
            {
                Destroy(itemComponent.gameObject);
            }
        }

        if(snap && controlWithButtons)
        {
            CheckEnableScrollButtons();
        }
    }
    #endregion
    #region IUISnappingScrollList interface
    /// <summary>
    /// Setting it re-snaps when turned on; when turned off it clears SnappedItem and turns off
    /// button control.
    /// </summary>
    public bool Snap
    {
        get
        {
            return snap;
        }
        set
        {
            snap = value;
            OnSnappingModeChanged();
        }
    }
    public IUIScrollListItem SnappedItem { get; private set; }
    public int ScrollStep
    {
        get
        {
            return scrollStep;
        }
        set
        {
            scrollStep = value;
        }
    }
    /// <summary>
    /// Warns and does nothing when not snapping.
    /// </summary>
    public void ScrollForward(float speedFactor = 8.0f)
    {
        if(!snap)
        {
            Debug.LogWarning(string.Format("Scroll list MUST be snapped, to scroll forward/backward. Set the scroll " +
                                              "list's 'Snap'-property to TRUE or use 'ScrollToItem'-method instead of " +
                                              "this one."));
            return;
        }

        // IndexOf returns −1 when nothing is snapped, so a step of 1 lands on index 0.
        // ScrollToItem then shifts the result into the snappable range.
        int itemIndex = items.IndexOf(SnappedItem) + ScrollStep;
        itemIndex = Mathf.Clamp(itemIndex, 0, items.Count - 1);
        // Already at the clamped end, so there is nothing to do.
        if(itemIndex == items.IndexOf(SnappedItem))
        {
            return;
        }

        ScrollToItem(items[itemIndex], speedFactor);
    }
    public void ScrollBackward(float speedFactor = 8.0f)
    {
        if(!snap)
        {
            Debug.LogWarning(string.Format("Scroll list MUST be snapped, to scroll forward/backward. Set the scroll " +
                                              "list's 'Snap'-property to TRUE or use 'ScrollToItem'-method instead of " +
                                              "this one."));
            return;
        }

        // With nothing snapped, −1 − step clamps to 0.
        int itemIndex = items.IndexOf(SnappedItem) - ScrollStep;
        itemIndex = Mathf.Clamp(itemIndex, 0, items.Count - 1);
        if(itemIndex == items.IndexOf(SnappedItem))
        {
            return;
        }

        ScrollToItem(items[itemIndex], speedFactor);
    }
    /// <summary>
    /// Rebuilds the layout and jumps at speed 1000 to the item nearest the clip centre;
    /// ScrollToItem applies the edge restriction.
    /// </summary>
    public void UpdateContents()
    {
        SetupItemsPositionsOrder();
        RepositionItems();

        Transform itemToSnapTo = GetItemClosetsToCenter();
        if(itemToSnapTo == null)
        {
            return;
        }
        IUIScrollListItem item = (IUIScrollListItem)itemToSnapTo.GetComponent(typeof(IUIScrollListItem));
        ScrollToItem(item, 1000);
    }
    #endregion

    #region Overriden methods
    /// <summary>
    /// Capacity is a rough 38 characters per entry; entries end with "." and the last one with ";".
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(items.Count * 38);
        for(int i = 0; i < items.Count; i++)
        {
            Transform itemTransform = ((Component)items[i]).transform;
            string separator = i == items.Count - 1 ? ";" : ".";
            stringBuilder.Append(string.Format(" {0} - {1} at {2}{3}",
                i, itemTransform.name, itemTransform.localPosition, separator));
        }

        return stringBuilder.ToString();
    }
    #endregion

    #region Custom methods

    /// <summary>
    /// Removing before adding makes subscription idempotent when called repeatedly.
    /// </summary>
    void AddControlButtonsEventHandlers(bool toAdd)
    {
        if(toAdd)
        {
            scrollLeftButton.Click -= ScrollLeftButton_Click;
            scrollRightButton.Click -= ScrollRightButton_Click;
            scrollLeftButton.Click +=  ScrollLeftButton_Click;
            scrollRightButton.Click += ScrollRightButton_Click;
        }
        else
        {
            scrollLeftButton.Click -= ScrollLeftButton_Click;
            scrollRightButton.Click -= ScrollRightButton_Click;
        }
    }
    /// <summary>
    /// Example: clip 500 and cell 120 give 4.17, rounded to 4 on-screen items, so floor(4 / 2) = 2
    /// extremes when edges may not be empty.
    /// </summary>
    void SetSolidItemsOnScreenCount()
    {
        UIListItemsGrid.Arrangement arrangement = grid.ElementsArrangement;
        float screenSideSize = arrangement == UIListItemsGrid.Arrangement.Horizontal ? 
                               associatedPanel.baseClipRegion.z : associatedPanel.baseClipRegion.w;
        float elementSideSize = arrangement == UIListItemsGrid.Arrangement.Horizontal ? 
                                grid.CellWidth : grid.CellHeight;
        maxSolidItemOnScreenCount = Mathf.RoundToInt(screenSideSize / elementSideSize);

        if(!allowEmptinessAtTheEdges)
        {
            SetExtremeItemsNumber();
        }
    }

    /// <summary>
    /// Linking subscribes to the item's Drag and gives it this list; unlinking reverses both, and
    /// the item then detaches itself from its parent.
    /// </summary>
    void SetupItemAndListRelations(IUIScrollListItem item, bool isAdded)
    {
        if(isAdded)
        {
            item.Drag += Item_Drag;
            item.SetScrollList(this);
        }
        else
        {
            item.Drag -= Item_Drag;
            item.SetScrollList(null);
        }
    }
    /// <summary>
    /// The inner clamp range can be inverted for short lists, so the outer clamp keeps the index
    /// valid. Example: 3 items and 2 extremes: index 0 becomes 2. An item not in the list (index
    /// −1) is clamped the same way.
    /// </summary>
    IUIScrollListItem GetExtremeAvailableToSnapToItem(IUIScrollListItem item)
    {
        int itemIndex = items.IndexOf(item);
        if(itemIndex < extremeItemsCount || itemIndex > items.Count - 1 - extremeItemsCount)
        {
            itemIndex = Mathf.Clamp(Mathf.Clamp(itemIndex, extremeItemsCount, items.Count - 1 - extremeItemsCount),
                                    0, items.Count - 1);
            item = items[itemIndex];
        }
        return item;
    }
    /// <summary>
    /// Reads the field directly, not the lazy property, so it gives 0 extremes until the on-screen
    /// count has been computed.
    /// </summary>
    void SetExtremeItemsNumber()
    {
        extremeItemsCount = snap ? Mathf.FloorToInt(maxSolidItemOnScreenCount / 2f) : 0;
    }
    void RepositionItems()
    {
        grid.Reposition();
        contentsLayoutIsUpdated = true; 

        // Runs after every reposition so Position's endpoints follow the current contents.
        CacheExtremeItems();
    }

    //This caching is made strictly to make list position calculations more easy and quick later
    void CacheExtremeItems()
    {
        int itemsCount = items.Count;
        int maxPerLine = grid.MaxPerLine;

        // Every item is an edge item, so nothing is snappable and Position returns 0.
        if(extremeItemsCount >= itemsCount)
        {
            firstSnappingItem = lastSnappingItem = null;
            return;
        }

        // With a multi-line grid the range uses the first line. Example: maxPerLine 4 and 1
        // extreme pick items 1 and 2.
        if(maxPerLine > 0 && itemsCount >= maxPerLine)
        {
            firstSnappingItem = ((Component)items[extremeItemsCount]).transform;
            lastSnappingItem = ((Component)items[maxPerLine - 1 - extremeItemsCount]).transform;
            return;
        }
        
        firstSnappingItem = ((Component)items[extremeItemsCount]).transform;
        lastSnappingItem = ((Component)items[itemsCount - 1 - extremeItemsCount]).transform;
    }
    /// <summary>
    /// Returns without scrolling when the list is empty.
    /// </summary>
    void SnapToClosestAvailableItem()
    {
        Transform itemToSnapTo  = GetItemClosetsToCenter();
        if(itemToSnapTo == null)
        {
            return;
        }
        IUIScrollListItem snapInterface = (IUIScrollListItem)itemToSnapTo.GetComponent(typeof(IUIScrollListItem));

        if(snap && extremeItemsCount > 0)
        {
            snapInterface = GetExtremeAvailableToSnapToItem(snapInterface);
            itemToSnapTo = ((Component)snapInterface).transform;
        }

        // Uses the default spring strength of 8; SnappedItem is set before the spring completes.
        ScrollToPosition(itemToSnapTo.position);
        SnappedItem = snapInterface;
    }
    /// <summary>
    /// −1 (first snappable) enables only the right button, 1 (last) only the left, 0 both. It never
    /// disables either; ScrollToItem and Item_Drag have already turned both off.
    /// </summary>
    private void EnableScrollButtonsSelectively(int restriction)
    {
        if(restriction < 0)
        {
            scrollRightButton.isEnabled = true;
        }
        else if(restriction > 0)
        {
            scrollLeftButton.isEnabled = true;
        }
        else
        {
            scrollLeftButton.isEnabled = scrollRightButton.isEnabled = true;
        }
    }
    /// <summary>
    /// Checks if the item is snapped to the edge
    /// </summary>
    /// <param name="item">Item to check</param>
    /// <returns>1 if item is the last item, -1 if item is the first one, else 0</returns>
    int CheckExtremeItem(IUIScrollListItem item)
    {
        // An item not in the list gives index −1, which matches neither edge unless
        // extremeItemsCount yields it.
        int itemIndex = items.IndexOf(item);
        return CheckExtremeItem(itemIndex);
    }
    int CheckExtremeItem(int itemIndex)
    {
        // The last edge is checked first, so when both edges are one item (e.g. 5 items, 2
        // extremes, index 2) the result is 1.
        if(items.Count - 1 - extremeItemsCount == itemIndex)
        {
            return 1;
            
        }
        if(itemIndex == extremeItemsCount)
        {
            return -1;

        }

        return 0;
    }
    /// <summary>
    /// When every item fits on screen both buttons are off; otherwise buttons are only enabled for
    /// the snapped item's edge.
    /// </summary>
    void CheckEnableScrollButtons()
    {
        if(items.Count > MaxSolidItemOnScreenCount)
        {
            int extremeItem = CheckExtremeItem(SnappedItem);
            EnableScrollButtonsSelectively(extremeItem);
        }
        else
        {
            scrollLeftButton.isEnabled = scrollRightButton.isEnabled = false;
        }
    }

    void SetDragFinishedDelegate()
    {
        draggablePanel.onDragFinished = OnDragFinished;

        if(draggablePanel.horizontalScrollBar != null)
        {
            draggablePanel.horizontalScrollBar.onDragFinished = OnDragFinished;
        }

        if(draggablePanel.verticalScrollBar != null)
        {
            draggablePanel.verticalScrollBar.onDragFinished = OnDragFinished;
        }
    }

    /// <summary>
    /// Example: cell 100 puts item 3 at (300, 0, z) horizontally or (0, −300, z) vertically; each
    /// item's own z is kept.
    /// </summary>
    void SetupItemsPositionsOrder()
    {
        UIListItemsGrid.Arrangement arrangement = grid.ElementsArrangement;
        float cellWidth = grid.CellWidth;
        float cellHeight = grid.CellHeight;
        for(int i = 0; i < items.Count; i++)
        {
            Transform item = ((Component)items[i]).transform;
            float zPosition = item.localPosition.z;
            item.localPosition = arrangement == UIListItemsGrid.Arrangement.Horizontal ?
                new Vector3(cellWidth * i, 0, zPosition) :
                new Vector3(0, -cellHeight * i, zPosition);
        }
    }
    private void AddChildrenAsItems()
    {
        // Set before calling Add, because Add goes through Insert, which would otherwise call back
        // into this method.
        childrenAdded = true;

        Transform gridTransform = transform;
        int childCount = gridTransform.childCount;

        if(childCount == 0)
        {
            return;
        }

        // Collected into an array first, so the child list is not walked while Add reparents
        // items.
        IUIScrollListItem[] existingItems = new IUIScrollListItem[childCount];
        for(int i = 0; i < childCount; i++)
        {
            Transform child = gridTransform.GetChild(i);

            IUIScrollListItem item = (IUIScrollListItem)child.GetComponent(typeof(IUIScrollListItem));
            existingItems[i] = item;
        }
            
        foreach(IUIScrollListItem item in existingItems)
        {
            // Deferred, so layout is rebuilt on the first scroll call.
            Add(item, false);
        }
    }
    /// <summary>
    /// Moves the panel so that the given world point lands on the clip centre. Example: a target
    /// 120 to the right of centre in panel space springs the panel to localPosition.x − 120.
    /// </summary>
    void ScrollToPosition(Vector3 positionToScrollTo, float springStrength = 8.0f)
    {
        if(items.Count == 0)
        {
            //Note: This happens when OnDragFinished occurs but all elements were deleted before this method executes 
            //(probable with fast click)
            return;
        }

        Vector3             listCenter = GetPureScrollListCenter();
        Vector3             targetPositionInOwnCoordinates = AssociatedPanelTransform.InverseTransformPoint(positionToScrollTo);
        Vector3             currentPositionInOwnCoordinates = AssociatedPanelTransform.InverseTransformPoint(listCenter);
        Vector3             offsetInOwnCoordinates = targetPositionInOwnCoordinates - currentPositionInOwnCoordinates;

        // A higher strength makes the spring converge faster; OnSpringFinished runs when it
        // settles.
        SpringPanel.Begin(draggablePanel.gameObject, AssociatedPanelTransform.localPosition - offsetInOwnCoordinates,
                          springStrength).onFinished = OnSpringFinished;
    }
    /// <summary>
    /// Panel local position plus the clip region's x,y offset, converted to world space through the
    /// panel's parent.
    /// </summary>
    private Vector3 GetPureScrollListCenter()
    {
        Vector4             ownClipRegion = associatedPanel.baseClipRegion;

        Vector3             bottomLeft = AssociatedPanelTransform.localPosition;
        bottomLeft.x += ownClipRegion.x;
        bottomLeft.y += ownClipRegion.y;
        bottomLeft = AssociatedPanelTransform.parent.TransformPoint(bottomLeft);

        return bottomLeft;
    }
    /// <summary>
    /// Returns null on an empty list; otherwise the transform nearest the momentum-corrected
    /// centre.
    /// </summary>
    Transform GetItemClosetsToCenter()
    {
        Vector3             listCenter = GetPureScrollListCenter();
        
        //Note: this is necessary due to the fact that swiping makes the grid move to a place where the center 
        //      relative to the darg panel reference
        Vector3             correctedCenter = listCenter - 
                                              draggablePanel.currentMomentum * (draggablePanel.momentumAmount*MOMENTUM_COEFFICIENT);
        // Zeroing momentum stops the swipe, so the spring toward the chosen item is not fought by
        // leftover motion.
        draggablePanel.currentMomentum = Vector3.zero;

        float               smallestDistance = float.MaxValue;
        Transform           closestTransform = null;
        for(int i = 0; i < items.Count; i++)
        {
            // Happens when all the children has been deleted, but the index is still valid: example sequence of actions:
            // Select list with children
            // Set childrenAdded to false 
            // Destroy children
            // This should absolutely never happen under normal actions
            if(grid.transform.childCount > 0)
            {
                Transform child = ((Component)items[i]).transform;

                // Squared distance avoids a square root; the strict comparison keeps the earlier
                // item on ties.
                float distance = Vector3.SqrMagnitude(child.position - correctedCenter);
                if(distance < smallestDistance)
                {
                    smallestDistance = distance;
                    closestTransform = child;
                }
            }
        }

        return closestTransform;
    }
    /// <summary>
    /// Positive when the item is right of (horizontal) or above (vertical) the corrected centre;
    /// like GetItemClosetsToCenter it zeroes momentum as a side effect.
    /// </summary>
    float GetDistanceToTheCenterWithSign(Transform item)
    {
        Vector3             listCenter = GetPureScrollListCenter();

        //Note: this is necessary due to the fact that swiping makes the grid move to a place where the center 
        //      relative to the darg panel reference
        Vector3             correctedCenter = listCenter - 
                                              draggablePanel.currentMomentum * (draggablePanel.momentumAmount*MOMENTUM_COEFFICIENT);
        draggablePanel.currentMomentum = Vector3.zero;
        UIListItemsGrid.Arrangement arrangement = grid.ElementsArrangement;
        float result = arrangement == UIListItemsGrid.Arrangement.Horizontal ?
                                       item.position.x - correctedCenter.x : item.position.y - correctedCenter.y;

        return result;
    }
	#endregion

    #region Callbacks

    void ScrollRightButton_Click()
    {
        ScrollForward();
    }

    void ScrollLeftButton_Click()
    {
        ScrollBackward();
    }

    /// <summary>
    /// Turns both buttons off while the user drags a button-controlled list; OnSpringFinished turns
    /// them back on after the snap.
    /// </summary>
    void Item_Drag(Vector2 delta)
    {
        if (!controlWithButtons)
        {
            return;
        }

        if (snap && controlWithButtons)
        {
            scrollLeftButton.isEnabled = scrollRightButton.isEnabled = false;
        }
    }

    /// <summary>
    /// OnDisable leaves this callback assigned on the scroll view, so the enabled check stops a
    /// disabled list from snapping.
    /// </summary>
    void OnDragFinished()
    {
        if (!enabled)
        {
            return;
        }

        if (snap)
        {
            SnapToClosestAvailableItem();
        }
    }

    /// <summary>
    /// The field is stored before validation, so a throw leaves controlWithButtons already set to
    /// true.
    /// </summary>
    void OnControlWithButtonsStateChanged(bool allowControlWithButtons)
    {
        controlWithButtons = allowControlWithButtons;

        if (controlWithButtons)
        {
            if (scrollRightButton == null || scrollLeftButton == null)
            {
                throw new ArgumentException(string.Format("Attempt to allow the scroll list to be controlled with "
                                                          + "buttons but Left button {0} and Right button {1}."
                                                              , scrollLeftButton == null ? "IS NOT SPECIFIED" : "IS SPECIFIED"
                                                              , scrollRightButton == null ? "IS NOT SPECIFIED" : "IS SPECIFIED"));
            }

            //Note: this is a risk to force to snap, but lesser evil then to turn of button control mode when an item snaps
            if (!snap)
            {
                // Going through the property snaps to the closest item right away.
                Snap = true;
            }

            AddControlButtonsEventHandlers(true);
            CheckEnableScrollButtons();
        }
        else
        {
            // Only unsubscribes and disables when both buttons exist.
            if (scrollRightButton != null && scrollLeftButton != null)
            {
                AddControlButtonsEventHandlers(false);
                scrollRightButton.isEnabled = scrollLeftButton.isEnabled = false;
            }
        }
    }

    void OnSnappingModeChanged()
    {
        if(snap)
        {
            SnapToClosestAvailableItem();
        }
        else
        {
            SnappedItem = null;
            // Goes through the property, so the buttons are unsubscribed and disabled as well.
            ControlWithButtons = false;
        }
    }

    /// <summary>
    /// Runs after every spring in snap mode, including ones started by ScrollTo, so SnappedToItem
    /// can repeat for the same item.
    /// </summary>
    void OnSpringFinished()
    {
        if (snap)
        {
            int extremeItemIndex = CheckExtremeItem(SnappedItem);

            if (controlWithButtons)
            {
                EnableScrollButtonsSelectively(extremeItemIndex);
            }

            OnSnappedToItem(SnappedItem);
        }
    }

    void OnSnappedToItem(IUIScrollListItem snappedItem)
    {
        var handler = SnappedToItem;

        if (handler != null)
        {
            handler(snappedItem);
        }
    }

    /// <summary>
    /// A new cell size changes the on-screen count and extreme count, so both are recomputed before
    /// relayout.
    /// </summary>
    void Grid_CellSizeChanged(Vector2 newSize)
    {
        SetSolidItemsOnScreenCount();
        SetupItemsPositionsOrder();
        RepositionItems();
    }
    #endregion
}
