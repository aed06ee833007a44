using UnityEngine;

/// <summary>
/// One pooled effect of a collect effects system, e.g. a flying resource icon.
/// </summary>
public class CollectFX : MonoBehaviour
{
}
