using UnityEngine;

/// <summary>
/// A bar of cells; Set shows the share of cells that value makes of maxValue.
/// </summary>
public class UICellProgressBar : MonoBehaviour
{
    [SerializeField]
    private UISprite[] cells;

    public void Set(int value, int maxValue)
    {
        // For example 3 of 6 on a bar of 10 cells fills 5 of them.
        int filledCells = maxValue > 0 ? Mathf.RoundToInt((float)value * cells.Length / maxValue) : 0;
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i].gameObject.SetActive(i < filledCells);
        }
    }
}
