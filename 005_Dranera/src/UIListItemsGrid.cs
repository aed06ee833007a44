using System;
using UnityEngine;

/// <summary>
/// Lays out the active children of a scroll list in cells, line by line: along x for a horizontal
/// arrangement, along y (downwards) for a vertical one, at most MaxPerLine per line (0 for a single
/// line). Cells start at the origin, or at the first child's initial position when
/// RepositionAccordingToInitialPosition is set.
/// </summary>
public class UIListItemsGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    [SerializeField]
    private Arrangement arrangement;

    [SerializeField]
    private float cellWidth = 200f;

    [SerializeField]
    private float cellHeight = 200f;

    [SerializeField]
    private int maxPerLine;

    private bool isInitialPositionKnown;
    private Vector3 initialPosition;

    public event Action<Vector2> CellSizeChanged;

    public Arrangement ElementsArrangement
    {
        get { return arrangement; }
    }

    public float CellWidth
    {
        get
        {
            return cellWidth;
        }

        set
        {
            cellWidth = value;
            OnCellSizeChanged();
        }
    }

    public float CellHeight
    {
        get
        {
            return cellHeight;
        }

        set
        {
            cellHeight = value;
            OnCellSizeChanged();
        }
    }

    public int MaxPerLine
    {
        get { return maxPerLine; }
    }

    public bool RepositionAccordingToInitialPosition { get; set; }

    public void Reposition()
    {
        Transform t = transform;
        if (RepositionAccordingToInitialPosition && !isInitialPositionKnown && t.childCount > 0)
        {
            initialPosition = t.GetChild(0).localPosition;
            isInitialPositionKnown = true;
        }

        Vector3 origin = RepositionAccordingToInitialPosition ? initialPosition : Vector3.zero;
        int index = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }

            int line = maxPerLine > 0 ? index / maxPerLine : 0;
            int place = maxPerLine > 0 ? index % maxPerLine : index;
            Vector3 offset = arrangement == Arrangement.Horizontal
                ? new Vector3(place * cellWidth, -line * cellHeight, 0f)
                : new Vector3(line * cellWidth, -place * cellHeight, 0f);
            child.localPosition = origin + offset;
            index++;
        }
    }

    private void OnCellSizeChanged()
    {
        if (CellSizeChanged != null)
        {
            CellSizeChanged(new Vector2(cellWidth, cellHeight));
        }
    }
}
