// Stand-in for the NGUI plugin: a table stacking its children by their widget bounds, downwards or upwards, with padding.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public enum Direction
    {
        Down,
        Up
    }

    public Direction direction = Direction.Down;

    public Vector2 padding;

    public bool hideInactive = true;

    /// <summary>
    /// Set to have the table laid out again at the end of the frame.
    /// </summary>
    public bool repositionNow;

    /// <summary>
    /// The children placed by the last Reposition, in order.
    /// </summary>
    protected List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void LateUpdate()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    public virtual void Reposition()
    {
        repositionNow = false;
        mChildren.Clear();

        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf)
            {
                mChildren.Add(child);
            }
        }

        // Each child's top (Down) or bottom (Up) edge goes where the previous one ended,
        // padding.y away; its left edge goes to padding.x.
        float edge = 0f;
        foreach (Transform child in mChildren)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, !hideInactive);
            Vector3 position = child.localPosition;
            position.x = padding.x - (b.center.x - b.extents.x);

            if (direction == Direction.Down)
            {
                position.y = edge - padding.y - (b.center.y + b.extents.y);
                edge = position.y + b.center.y - b.extents.y - padding.y;
            }
            else
            {
                position.y = edge + padding.y - (b.center.y - b.extents.y);
                edge = position.y + b.center.y + b.extents.y + padding.y;
            }

            child.localPosition = position;
        }
    }
}
