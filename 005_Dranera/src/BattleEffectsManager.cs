/*
 * Plays pooled hit and miss effects for bullets. Each public call maps the weapon, and for one
 * weapon also the attack type, to an effect name. It takes a BulletHitEffect of that name from a
 * CacheObjectsPool, moves it under activeObjectsRoot, places it at the pivot and plays it. When
 * the effect raises FxFinished, the handler unsubscribes and returns it to the pool, so instances
 * are reused. The pool is created in Start, so effects can be requested only after Start has run.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Represents object, that manages visualization of bullets miss and hit with view of their collidees.
/// </summary>
public sealed class BattleEffectsManager : Singleton<BattleEffectsManager>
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
        // GetEffect later asks this pool for instances by the name strings that the two name
        // tables return.
        this.cache = new CacheObjectsPool(this.poolRoot, this.prefabs);
    }

    /// <summary>
    /// Target hits use the hit-name table. A weapon with no entry leaves effect null, and the Unity
    /// object test skips playing.
    /// </summary>
    public void PlayHitTargetFx(WeaponName weapon, WeaponAttackType attackType, PivotInfo pivot)
    {
        BulletHitEffect effect = GetEffect(weapon, attackType, true);
        if (effect)
        {
            PlayEffect(effect, pivot);
        }
    }

    /// <summary>
    /// Environment hits use the miss-name table; for example, any listed pistol or rifle gives
    /// BulletMiss.
    /// </summary>
    public void PlayHitEnvironmentFx(WeaponName weapon, WeaponAttackType attackType, PivotInfo pivot)
    {
        BulletHitEffect effect = GetEffect(weapon, attackType, false);
        if (effect)
        {
            PlayEffect(effect, pivot);
        }
    }

    private BulletHitEffect GetEffect(WeaponName weapon, WeaponAttackType attackType, bool wasTargetHit)
    {
        string effectName = wasTargetHit ? GetHitEffectName(weapon, attackType) : GetMissEffectName(weapon, attackType);

        // Unmapped weapons return here, before any pool lookup, so nothing is taken from the
        // cache.
        if (string.IsNullOrEmpty(effectName))
        {
            return null;
        }

        var effect = (BulletHitEffect)cache.GetObject(effectName);
        // Playing instances sit under activeObjectsRoot until PutEffect hands them back to the
        // pool.
        effect.transform.parent = activeObjectsRoot;

        return effect;
    }

    private string GetHitEffectName(WeaponName weapon, WeaponAttackType attackType)
    {
        switch (weapon)
        {
            case WeaponName.FlashGrenade:
                return "FlashGrenadeHit";
            case WeaponName.IvosPoisonBomb:
                return "PoisonGrenadeHit";
            case WeaponName.QuarksTrickster:
                return "HolyGrenadeHit";
            case WeaponName.StunGrenade:
                return "StunGrenadeHit";
            case WeaponName.MolotovCocktail:
                return "MolotovCocktailHit";
            case WeaponName.NapalmLauncher:
                return "NapalmLaucherHit";
            case WeaponName.RedAlert:
                return "SignalRocketHit";
            case WeaponName.ShockingLauncher:
                return "ShockingLauncherHit";
            case WeaponName.Magnum2:
                return "Magnum2Hit";
            case WeaponName.RocketLauncher:
                // Range with int arguments excludes the maximum, so number is 0 or 1 and each
                // rocket variant is picked about half the time.
                int number = UnityEngine.Random.Range(0, 2);
                if (number == 0)
                {
                    return "RocketHit1";
                }
                else
                {
                    return "RocketHit2";
                }

            case WeaponName.MicrowaveBlaster2:
                return "RocketHit3";
            case WeaponName.DerasHealingBomb:
                return "VacuumGrenadeHit";
            case WeaponName.IvosTitanPoison:
                // Only the secondary attack of this weapon shows a target-hit effect. The primary
                // attack returns null, so nothing plays.
                if (attackType == WeaponAttackType.Secondary)
                {
                    return "PoisonGrenadeHit";
                }
                else
                {
                    return null;
                }

            default:
                return null;
        }
    }

    private string GetMissEffectName(WeaponName weapon, WeaponAttackType attackType)
    {
        switch (weapon)
        {
            case WeaponName.RocketLauncher:
            case WeaponName.MicrowaveBlaster2:
                return "RocketMiss";
            case WeaponName.RedAlert:
                // Signal rockets show the same effect whether they hit a target or the
                // environment.
                return "SignalRocketHit";
            case WeaponName.Magnum1:
            case WeaponName.PhotonPistolSolo:
            case WeaponName.BlasterMagnum:
            case WeaponName.AutomaticPistol:
            case WeaponName.PhotonPistol:
            case WeaponName.MaxwellsPyramid:
            case WeaponName.BerethasNano:
            case WeaponName.AntiMatterPistol:
            case WeaponName.RedAlertViceG:
            case WeaponName.TriaxiumCollector:
            case WeaponName.KhanHacher:
            case WeaponName.BullShreik:
            case WeaponName.AlexanderHacher:
            case WeaponName.AssaultRifle:
            case WeaponName.CaptainsPistol:
            case WeaponName.Magnum2:
            case WeaponName.PlasmaMachinePistol:
            case WeaponName.IvosMachinePistol:
            case WeaponName.ScottPistol:
            case WeaponName.CaptainsPistolG:
                return "BulletMiss";
            default:
                return null;
        }
    }

    private void PlayEffect(BulletHitEffect vfx, PivotInfo pivot)
    {
        // The subscription is added on every play and removed in Effect_FxFinished. A reused
        // instance therefore carries one handler per play and goes back to the pool once.
        vfx.FxFinished += this.Effect_FxFinished;
        // The effect is positioned before Play so that it starts at the impact point.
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
