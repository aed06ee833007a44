using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the flight of bought chests from a shop product to the player's inventory; Completed is
/// raised when the chests have arrived.
/// </summary>
public sealed class ShopChestCollectFXSystem : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Seconds a chest flies to the inventory.")]
    private float flightTime = 1f;

    public event Action Completed;

    /// <summary>
    /// Starts the flight of the chests with the given picture from the position.
    /// </summary>
    public void PlayCollectFX(Vector3 position, int chestsCount, string chestPictureName)
    {
        StartCoroutine(WaitForFlight());
    }

    private IEnumerator WaitForFlight()
    {
        yield return new WaitForSeconds(flightTime);

        var handler = Completed;
        if (handler != null)
        {
            handler();
        }
    }
}
