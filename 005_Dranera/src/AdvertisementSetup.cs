/*
 * Spawns the assigned prefab on Awake and keeps it alive across scene loads.
 */
using UnityEngine;

public class AdvertisementSetup : PersistentGenericSingleton<AdvertisementSetup> {

  [SerializeField] private GameObject sponsorPayPrefab;

  protected override void Awake () {
    base.Awake();

    GameObject temp = Instantiate(sponsorPayPrefab);
    DontDestroyOnLoad(temp);
  }

}
