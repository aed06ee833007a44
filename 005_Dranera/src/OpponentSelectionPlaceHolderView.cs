/*
 * Unity component exposing inspector-assigned mission type and selection location as read-only
 * properties, plus an emptiness check based on child count.
 */
using UnityEngine;

public sealed class OpponentSelectionPlaceHolderView : MonoBehaviour
{
    // Fields

    [SerializeField] private MissionType buttonType;
    [SerializeField] private OpponentSelectionLocation locationName;

    // Properties

    [SerializeField]
    public MissionType MissionType
    {
        get { return this.buttonType; }
    }

    public OpponentSelectionLocation SelectionLocation
    {
        get { return this.locationName; }
    }

    public bool IsEmpty
    {
        // True only with exactly one child transform, so zero children counts as not empty.
        get { return this.transform.childCount == 1; }
    }
}
