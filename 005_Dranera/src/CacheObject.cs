using UnityEngine;

/// <summary>
/// An object that a CacheObjectsPool hands out and takes back. Key names the pool item it was made
/// from.
/// </summary>
public class CacheObject : MonoBehaviour
{
    public string Key { get; set; }
}
