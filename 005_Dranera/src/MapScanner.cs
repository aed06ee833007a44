using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The scan of the world map: Scan runs for the scan time and then raises LocationWasScanned. The
/// map shows either the world or the missions.
/// </summary>
public class MapScanner : MonoBehaviour
{
    [SerializeField]
    private float scanTime = 1f;

    [SerializeField]
    private GameObject worldMap;

    [SerializeField]
    private GameObject missionsMap;

    public event Action LocationWasScanned;

    public bool IsScanning { get; private set; }

    public void Scan()
    {
        IsScanning = true;
        StartCoroutine(ScanLocation());
    }

    public void SwitchToWorldMap()
    {
        worldMap.SetActive(true);
        missionsMap.SetActive(false);
    }

    public void SwitchToMissionsMap()
    {
        worldMap.SetActive(false);
        missionsMap.SetActive(true);
    }

    private IEnumerator ScanLocation()
    {
        yield return new WaitForSeconds(scanTime);
        IsScanning = false;

        if (LocationWasScanned != null)
        {
            LocationWasScanned();
        }
    }
}
