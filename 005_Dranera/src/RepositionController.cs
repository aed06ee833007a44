using UnityEngine;

/// <summary>
/// Lays out again every table and grid under it, e.g. after their contents changed.
/// </summary>
public class RepositionController : MonoBehaviour
{
    public void Reposition()
    {
        foreach (UITable table in GetComponentsInChildren<UITable>())
        {
            table.Reposition();
        }

        foreach (UIGrid grid in GetComponentsInChildren<UIGrid>())
        {
            grid.Reposition();
        }
    }
}
