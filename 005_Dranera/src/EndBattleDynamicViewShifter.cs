using UnityEngine;

/// <summary>
/// Moves the end-of-battle view up or down; Down makes room when no rewards are shown.
/// </summary>
public class EndBattleDynamicViewShifter : MonoBehaviour
{
    [SerializeField]
    private Transform view;

    [SerializeField]
    private Transform upPivot;

    [SerializeField]
    private Transform downPivot;

    public enum ViewPosition
    {
        Up,
        Down
    }

    public void Shift(ViewPosition position)
    {
        view.localPosition = (position == ViewPosition.Up ? upPivot : downPivot).localPosition;
    }
}
