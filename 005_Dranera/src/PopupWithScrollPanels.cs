using UnityEngine;

/// <summary>
/// Note: Panels with DepthMaintainer must not be located in panels of class PopupWithScrollPanels!
/// If depth of parent panel is changed, DepthMaintainers located in his children panels will not keep up with change.
/// </summary>
public abstract class PopupWithScrollPanels : PopupWindow
{
    private int defaultTopPanelDepth;
    private UIPanel[] scrollPanels;
    private bool wasTopPanelVisible;    

    // Need to reassign depths for scrollPanels after popup depth initialization.
    public override int Depth
    {
        get
        {
            return base.Depth;
        }

        set
        {
            // Each child keeps its offset from the popup panel: a child at 5 under a panel at 3
            // moves to 12 when the depth is set to 10.
            int defaultDepth = panel.depth;

            foreach (var childPanel in scrollPanels)
            {
                int additionalDepth = childPanel.depth - defaultDepth;
                childPanel.depth = value + additionalDepth;
            }

            panel.depth = value;
        }
    }

    // Collect panels list at start. 
    protected void Awake()
    {
        // Inactive panels are included, so panels hidden at Awake are shifted too.
        scrollPanels = GetComponentsInChildren<UIPanel>(true);
    }
}
