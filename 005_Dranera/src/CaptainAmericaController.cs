using UnityEngine;

/// <summary>
/// Controller class, which commands respawn objects.
/// </summary>
public class CaptainAmericaController : MonoBehaviour
{
    [SerializeField]
    private GameObject[] pivots;
    
    public void ShowCaptain()
    {
        // Random.Range with ints excludes the upper bound, so any pivot can be chosen. An empty
        // array throws.
        pivots[Random.Range(0, pivots.Length)].SetActive(true);
    }
}
