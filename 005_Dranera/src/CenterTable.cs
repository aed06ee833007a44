/*
 * Keeps an NGUI UITable centred within this object's UIWidget, in edit mode as well as play mode.
 * Recenter lays out the table, sizes the widget to the table's bounds, and then offsets the table
 * by those bounds. It runs once in Start, and on every LateUpdate while executeInUpdate is set. A
 * non-negative timeToGiveUpCentering limits the per-frame work to that many seconds after each
 * OnEnable or RestartTemporaryUpdate. The default of -1 leaves it unlimited.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
public sealed class CenterTable : MonoBehaviour
{
    [Tooltip("Table which is centered by the script.")]
    [SerializeField]
    private UITable table = null;

    [Tooltip("Value indicating whether the table should be centered along the x-axis.")]
    [SerializeField]
    private bool centerByX = true;

    [Tooltip("Value indicating whether the table should be centered along the y-axis.")]
    [SerializeField]
    private bool centerByY;

    [SerializeField]
    [Tooltip("Value indicating whether the table's position should be recalculated in Update().")]
    private bool executeInUpdate;

    [SerializeField]
    [Tooltip("Amount of time to be passed for the table must give up centering in update.")]
    private float timeToGiveUpCentering = -1f;

    private float timePassedSinceEnabled = 0f;

    private bool isTemporaryExecuteInUpdate = false;

    private UIWidget myWidget = null;

    public bool IsExecuteInUpdate
    {
        set
        {
            executeInUpdate = value;
        }

        get
        {
            return executeInUpdate;
        }
    }

    private UIWidget MyWidget
    {
        get
        {
            // This uses Unity's object truth test, so a destroyed widget is looked up again as
            // well as a missing one.
            if (!myWidget)
            {
                myWidget = GetComponent<UIWidget>();
            }

            return myWidget;
        }
    }

    void Awake()
    {
        if (table == null)
        {
            throw new MissingReferenceException("CenterTable component cannot work without reference to the UITable component.");
        }
    }

    void OnEnable()
    {
        // Each enable restarts the time limit, so a re-enabled object recentres again for another
        // timeToGiveUpCentering seconds.
        RestartTemporaryUpdate();
    }

    void LateUpdate()
    {
        if (!executeInUpdate)
        {
            return;
        }

        if (isTemporaryExecuteInUpdate)
        {
            // Time accumulates only while centering continues. Once the limit is reached,
            // centering stops until the next restart. For example, a 0.5 s limit at 60 fps gives
            // about 30 recenter passes.
            if (timePassedSinceEnabled < timeToGiveUpCentering)
            {
                timePassedSinceEnabled += Time.deltaTime;
                Recenter();
            }
        }
        else
        {
            Recenter();
        }
    }

    [ContextMenu("Recenter")]
    public void Recenter()
    {
        // The table is repositioned first, so the bounds measured next reflect the current layout
        // of its children.
        RepositionTable();   
        Bounds tableBounds = NGUIMath.CalculateRelativeWidgetBounds(table.transform);
        SetWidgetBounds(tableBounds);     
        SetupTablePosition(tableBounds);
        MyWidget.Update();
    }

    public void RestartTemporaryUpdate()
    {
        // A limit of 0 turns temporary mode on but never recentres, because the check in
        // LateUpdate is a strict less-than.
        isTemporaryExecuteInUpdate = timeToGiveUpCentering >= 0;
        timePassedSinceEnabled = 0f;
    }

    void SetupTablePosition(Bounds tableBounds)
    {
        Vector3 tableLocalPosition = this.table.transform.localPosition;        
        float y = GetY(tableLocalPosition, tableBounds);
        float x = GetX(tableBounds);
        this.table.transform.localPosition = new Vector3(x, y, tableLocalPosition.z);
    }

    float GetX(Bounds tableBounds)
    {
        // Shifts the table left by half its width plus its horizontal padding. For example,
        // extents.x 100 and padding 10 give x = -110. With centerByX off, x is reset to 0 rather
        // than kept.
        float x = this.centerByX ? -tableBounds.extents.x - this.table.padding.x : 0;
        return x;
    }

    float GetY(Vector3 tableLocalPosition, Bounds tableBounds)
    {
        float y = tableLocalPosition.y;

        if (this.centerByY)
        {
            var extents_Y = tableBounds.extents.y;
            // A downward table gets a positive offset, and every other direction gets a negative
            // one. For example, extents.y 50 and padding 5 with Down give y = 55. Without
            // centerByY, the current y is kept.
            var sign = this.table.direction == UITable.Direction.Down ? 1 : -1;
            y = (extents_Y + this.table.padding.y) * sign;
        }

        return y;
    }

    void RepositionTable()
    {
        table.repositionNow = true;
        table.Reposition();
    }

    void SetWidgetBounds(Bounds tableBounds)
    {
        Vector3 size = tableBounds.size;
        // The cast truncates, so a table 120.7 wide sets a widget width of 120.
        this.MyWidget.SetDimensions((int)size.x, (int)size.y);
    }

    void Start()
    {
        Recenter();
    }
}
