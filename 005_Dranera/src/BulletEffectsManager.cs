/*
 * Plays pooled impact effects for weapon shots and returns them to the pool when they finish. A
 * weapon and a hit-or-miss flag map to a string key, and the key fetches an instance from a
 * CacheObjectsPool. The instance is moved under the active root, placed at the pivot and played. A
 * weapon with no key for that case produces no effect. The pool is created in Start, so effects
 * can only be requested after Start has run.
 */
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

public sealed class BulletEffectsManager : Singleton<BulletEffectsManager>
{
    [SerializeField]
    private Transform poolRoot;

    [SerializeField]
    private Transform activeObjectsRoot;

    [SerializeField]
    private PoolItem[] prefabs;

    private CacheObjectsPool cache;

    private void Start()
    {
        cache = new CacheObjectsPool(poolRoot, prefabs);
    }

    public void PlayHitTargetFx(WeaponName weapon, PivotInfo pivot)
    {
        var vfx = GetEffect(weapon, true);
        if (vfx)
        {
            PlayEffect(vfx, pivot);
        }
    }

    public void PlayHitEnvironmentFx(WeaponName weapon, PivotInfo pivot)
    {
        var vfx = GetEffect(weapon, false);
        if (vfx)
        {
            PlayEffect(vfx, pivot);
        }
    }

    /// <summary>
    /// A null or empty key returns null, which both public methods treat as nothing to play.
    /// Otherwise the pooled object is cast to BulletHitEffect, so every prefab registered under
    /// these keys must be one.
    /// </summary>
    private BulletHitEffect GetEffect(WeaponName weapon, bool wasTargetHit)
    {
        string key = wasTargetHit ? GetHitEffectName(weapon) : GetMissEffectName(weapon);
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        var vfx = (BulletHitEffect)cache.GetObject(key);

        vfx.transform.parent = activeObjectsRoot;

        return vfx;
    }

    private string GetHitEffectName(WeaponName weapon)
    {
        switch (weapon)
        {
            case WeaponName.FlashGrenade:
                return "FlashGrenadeHit";
            case WeaponName.PoisonGrenade:
                return "PoisonGrenadeHit";
            case WeaponName.HolyGrenade:
                return "HolyGrenadeHit";
            case WeaponName.StunGrenade:
                return "StunGrenadeHit";
            case WeaponName.MolotovCocktail:
                return "MolotovCocktailHit";
            case WeaponName.NapalmLauncher:
                return "NapalmLaucherHit";
            case WeaponName.SignalRocket:
                return "SignalRocketHit";
            case WeaponName.ShockingLauncher:
                return "ShockingLauncherHit";
            case WeaponName.Magnum2:
                return "Magnum2Hit";
            case WeaponName.PanzerFaust:
                // Range with integer arguments excludes the upper bound, so this yields 0 or 1 and
                // each rocket hit variant is picked about half the time.
                int randomIndex = UnityEngine.Random.Range(0, 2); 
                if (randomIndex == 0)
                    return "RocketHit1";
                else
                    return "RocketHit2";
            case WeaponName.AtlasRocket:
                return "RocketHit3";
            default:
                return null;
        }
    }

    private string GetMissEffectName(WeaponName weapon)
    {
        switch (weapon)
        {
            case WeaponName.PanzerFaust:
            case WeaponName.AtlasRocket:
                return "RocketMiss";

            // The signal rocket uses the same effect whether it hits or misses.
            case WeaponName.SignalRocket:
                return "SignalRocketHit";

            case WeaponName.MP40:
            case WeaponName.Thompson:
            case WeaponName.Mosin:
            case WeaponName.AK:
            case WeaponName.M60:
            case WeaponName.Winchester:
            case WeaponName.M24:
            case WeaponName.PanzerJeager:
            case WeaponName.TankCannon:
            case WeaponName.MP5:
            case WeaponName.M249:
            case WeaponName.M4_1909:
            case WeaponName.AWP:
            case WeaponName.AT4:
            case WeaponName.Tavor:
            case WeaponName.Mk48:
            case WeaponName.EM2:
            case WeaponName.Magnum2:
            case WeaponName.Shotgun:
                return "BulletMiss";

            default:
                return null;
        }
    }

    /// <summary>
    /// The handler is attached on every play because the instance is pooled. Effect_FxFinished
    /// detaches it; without that, a reused effect would run the handler once per earlier play and
    /// be put back into the pool repeatedly.
    /// </summary>
    private void PlayEffect(BulletHitEffect vfx, PivotInfo pivot)
    {
        vfx.FxFinished += Effect_FxFinished;

        vfx.transform.SetPivot(pivot, true);

        vfx.Play();
    }

    private void PutEffect(BulletHitEffect vfx)
    {
        cache.PutObject(vfx);
    }

    private void Effect_FxFinished(BulletHitEffect vfx)
    {
        vfx.FxFinished -= Effect_FxFinished;

        PutEffect(vfx);
    }
}
