/*
 * A list entry component that forwards press, drag and scroll input from its object to the scroll
 * view of the list that owns it. SetScrollList links it to a UIScrollListController, caching that
 * list's scroll view and panel, or unlinks and detaches it when given null. Drags are dropped
 * while the owner reports dragging disabled; otherwise they are forwarded and then raised as Drag,
 * which the list uses to turn off its buttons.
 */
using UnityEngine;
using System;

[AddComponentMenu("Dranera/UI/Controls/ScrollListItem")]
[ExecuteInEditMode]
public class UIScrollListItem : MonoBehaviour, IUIScrollListItem
{
    #region Protected variables

    protected UIScrollView draggablePanel;
    #endregion

    #region Private variables

    private UIPanel                 panel;
    private IUIScrollList              owner;
    #endregion

    #region IUIScrollListItem interface methods
    public event Action<Vector2> Drag;
    /// <summary>
    /// Asks the owner for its index; −1 when not in a list.
    /// </summary>
    public int Position
    {
        get
        {
            if(owner == null)
            {
                return -1;
            }
            return owner.PositionOf(this);
        }
    }
    public IUIScrollList GetScrollList()
    {
        return owner;
    }
    /// <summary>
    /// Null unlinks: references are cleared and the object is detached from its parent.
    /// </summary>
    public void SetScrollList(IUIScrollList scrollList)
    {
        if(scrollList == null)
        {
            owner = null;
            panel = null;
            draggablePanel = null;
            transform.parent = null;
            return;
        }

        owner = scrollList;
        // Only a UIScrollListController is accepted, because its DraggablePanel is needed; owner
        // is already set when this throws.
        UIScrollListController scrollListAsComponent = scrollList as UIScrollListController;
        if(!scrollListAsComponent)
        {
            throw new ArgumentException("Scroll list must be of type Component");
        }
        draggablePanel = scrollListAsComponent.DraggablePanel;
        panel = draggablePanel.GetComponent<UIPanel>();

        if(!panel)
        {
            throw new ArgumentException("Scroll list must have attached UIPanel component to its parent.");
        }

        if(!draggablePanel)
        {
            throw new ArgumentException("Scroll list must have attached UIDraggablePanel component to its parent.");
        }
    }

    #endregion

    #region Custom methods
    protected void OnPress(bool pressed)
    {
        if(enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
            draggablePanel.Press(pressed);
    }

    /// <summary>
    /// Drag is raised only after the scroll view has received the drag.
    /// </summary>
    protected void OnDrag(Vector2 delta)
    {
        if (!owner.IsDragEnabled)
        {
            return;
        }

        if(enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
        {
            draggablePanel.Drag();

            var handler = Drag;

            if (handler != null)
            {
                handler(delta);
            }
        }
    }

    protected void OnScroll(float delta)
    {
        if(enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
            draggablePanel.Scroll(delta);
    }
    #endregion
}
