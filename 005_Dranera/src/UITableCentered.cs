/*
 * A UITable whose Reposition shifts every child by half the table's measured bounds so the layout
 * is centred on the table.
 */
using UnityEngine;

public class UITableCentered : UITable
{
    [SerializeField]
    private bool executeInUpdate;

    protected override void Start()
    {
        base.Start();
        // Disables the component when the flag is off, so LateUpdate stops being called and
        // repositioning happens only on demand.
        enabled = executeInUpdate;
    }

    protected override void LateUpdate()
    {
        if (executeInUpdate)
        {
            Reposition();
        }
    }
    
     [ContextMenu("Execute")]
    public override void Reposition()
    {
        base.Reposition();

        var transform = base.transform;

        // Measures the laid-out children, counting inactive ones only when hideInactive is off.
        var relativeBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, !hideInactive);

        foreach (Transform item in mChildren)
        {
            var position = item.localPosition;

            // With bounds 200 wide and padding.x of 10, each child moves 105 to the left.
            position.x -= relativeBounds.size.x / 2 + padding.x / 2;
            // With bounds 100 high and padding.y of 10, Up moves each child down by 55, and any
            // other direction moves it up by 45.
            position.y -= direction == Direction.Up ? relativeBounds.size.y / 2 + padding.y / 2 : -relativeBounds.size.y / 2 + padding.y / 2;

            item.localPosition = position;
        }

    }
}
