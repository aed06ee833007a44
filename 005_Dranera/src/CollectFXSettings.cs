using UnityEngine;

/// <summary>
/// The settings a collect effects system plays its effects with.
/// </summary>
public class CollectFXSettings : MonoBehaviour
{
}
