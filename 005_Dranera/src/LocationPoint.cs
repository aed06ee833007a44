using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Represents a point.
/// </summary>
public class LocationPoint : MonoBehaviour
{
    [SerializeField]
    protected BattleLocationName locationName;
    
    private bool isActive;

    /// <summary>
    /// Gets the name value of an instance.
    /// </summary>
    public BattleLocationName LocationName
    {
        get { return locationName; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the object is active in the scene.
    /// </summary>
    public bool IsActive
    {
        get
        {
             return isActive;
        }

        // Sets the GameObject's active state and the cached flag together. Changes made elsewhere
        // through SetActive are not reflected in the getter.
        set
        {
            gameObject.SetActive(value);
            isActive = value;
        }
    }
}
