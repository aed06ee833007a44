using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Keeps pooled bullet projectiles. A projectile prefab is named after the weapon and the attack
/// type, e.g. "RocketLauncherPrimary"; a projectile goes back to the pool when its flight is over.
/// </summary>
public sealed class BulletsManager : Singleton<BulletsManager>
{
    [SerializeField]
    private Transform poolRoot;

    [SerializeField]
    private PoolItem[] prefabs;

    private CacheObjectsPool cache;

    private void Start()
    {
        cache = new CacheObjectsPool(poolRoot, prefabs);
    }

    public BulletProjectile GetBulletProjectile(WeaponName weapon, WeaponAttackType attackType)
    {
        return (BulletProjectile)cache.GetObject(string.Format("{0}{1}", weapon, attackType));
    }

    public void PutProjectile(BulletProjectile projectile)
    {
        cache.PutObject(projectile);
    }
}
