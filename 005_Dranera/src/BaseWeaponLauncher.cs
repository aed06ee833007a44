/*
 * Base class for weapon launchers that fire projectiles when an attack animation event arrives.
 * Awake takes the required MecanimAnimLibrary as the attack-event source, and Start subscribes to
 * its Attacking event. Initialize must run before each shot: it stores the target, the hit/miss
 * outcome and the weapon, and re-arms the one-shot guard. When the animation event fires,
 * StartShooting runs the subclass's LaunchCoroutine at most once per Initialize. Subclasses build
 * projectiles with GetBullet, and every launcher shares one static cache of bullet prefabs keyed
 * by weapon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[RequireComponent(typeof(MecanimAnimLibrary))]
public abstract class BaseWeaponLauncher : MonoBehaviour
{
    protected const float DEFAULT_TIME_BEFORE_SUFFER = 0.5f;

    /// <summary>
    /// Shared by every launcher instance, so each weapon's prefab is loaded from Resources only
    /// once per run.
    /// </summary>
    private static readonly Dictionary<WeaponName, Object> bulletsPrefabsPool = new Dictionary<WeaponName, Object>();

    [SerializeField]
    protected Transform initialBulletTransform;

    [SerializeField]
    protected int count = 1;

    [SerializeField]
    protected float targetRange = 0.2f;

    protected Vector3 endPositionOfTrajectory;

    protected bool shotHitTheTarget;

    protected IAttackEvents attackEvents;

    protected WeaponName currentWeaponType;

    protected Transform targetTransform;

    /// <summary>
    /// One-shot guard; Initialize clears it and StartShooting sets it.
    /// </summary>
    private bool bulletWasLaunched;

    public event Action<TargetHitEventArgs> TargetHit;

    public Transform InitialBulletTransform
    {
        get
        {
            return this.initialBulletTransform;
        }
    }

    public int BulletsCount
    {
        get
        {
            return this.count;
        }
    }

    public Vector3 TargetPosition { get; private set; }

    public WeaponName CurrentWeapon
    {
        get
        {
            return this.currentWeaponType;
        }
    }

    protected abstract IEnumerator LaunchCoroutine();

    protected virtual void Awake()
    {
        // The RequireComponent attribute guarantees this component exists, and the assert catches
        // it if it does not implement IAttackEvents.
        this.attackEvents = this.GetComponent<MecanimAnimLibrary>();
        AssertUtils.NotNull(this.attackEvents, "attackEvents");
    }

    protected virtual void Start()
    {
        this.attackEvents.Attacking += this.AnimationEventReceiver_AttackStart;
    }

    public virtual void Initialize(Transform target, WeaponName weaponName, bool shotSucceeded)
    {
        Logger.Log(string.Format("{0} - Launching bullet. {1}", Time.time, this.name), "BULLET_LAUNCHER", 2);

        this.shotHitTheTarget = shotSucceeded;
        this.currentWeaponType = weaponName;
        // Re-arms StartShooting so the next Attacking event starts a fresh launch coroutine.
        this.bulletWasLaunched = false;

        this.targetTransform = target;
        this.endPositionOfTrajectory = target.position;

        // Raises the reported aim point above the target's pivot; for example, a target at (2, 0,
        // 5) gives TargetPosition (2, 0.8, 5).
        this.TargetPosition = this.endPositionOfTrajectory + new Vector3(0f, 0.8f);
    }

    /// <summary>
    /// Returns the cached prefab, or loads "Bullets/&lt;resource name&gt;" and caches it. When a
    /// weapon has no resource name, the method returns null and caches nothing, so later calls
    /// repeat the lookup.
    /// </summary>
    public static Object LoadBulletPrefab(WeaponName weapon)
    {
        Object prefab;
        if (!bulletsPrefabsPool.TryGetValue(weapon, out prefab))
        {
            string resourceName = GetResourceName(weapon);

            if (!string.IsNullOrEmpty(resourceName))
            {
                Logger.Log(string.Format("{0} - Loading bullet for {1} from resources", Time.time, weapon), "BULLET_LAUNCHER", 2);

                string path = string.Format("{0}/{1}", "Bullets", resourceName);
                prefab = Resources.Load(path);
                // A mapped name whose resource is missing fails this assert instead of caching
                // null.
                AssertUtils.NotNull(prefab, path);

                bulletsPrefabsPool.Add(weapon, prefab);
            }
        }

        return prefab;
    }

    protected virtual Vector3 GetDispersionVector(float dispersionRange)
    {
        return this.GetDispersionVector(dispersionRange, dispersionRange, dispersionRange);
    }

    /// <summary>
    /// Each axis is drawn uniformly from its own symmetric range; for ranges of 0.2, every
    /// component lies within -0.2 to 0.2.
    /// </summary>
    protected virtual Vector3 GetDispersionVector(float xDispersionRange, float yDispersionRange, float zDispersionRange)
    {
        float deltaX = Random.Range(-xDispersionRange, xDispersionRange);
        float deltaY = Random.Range(-yDispersionRange, yDispersionRange);
        float deltaZ = Random.Range(-zDispersionRange, zDispersionRange);
        return new Vector3(deltaX, deltaY, deltaZ);
    }

    protected Bullet GetBullet()
    {
        Object prefab = LoadBulletPrefab(this.currentWeaponType);
        // The cast assumes the cached prefab is a GameObject with a Bullet component.
        Bullet simpleBullet = ((GameObject)Instantiate(prefab)).GetComponent<Bullet>();
        simpleBullet.transform.position = this.initialBulletTransform.position;
        // The bullet is placed at the launch point and faces the stored end of trajectory, not the
        // raised TargetPosition.
        simpleBullet.transform.rotation = Quaternion.LookRotation(this.endPositionOfTrajectory - this.initialBulletTransform.position);
        return simpleBullet;
    }

    protected void OnTargetHit(TargetHitEventArgs args)
    {
        if (this.TargetHit != null)
        {
            this.TargetHit(args);
        }
    }

    /// <summary>
    /// Reached from the Attacking animation event. A repeated event before the next Initialize only
    /// logs a warning.
    /// </summary>
    protected void StartShooting()
    {
        if (!this.bulletWasLaunched)
        {
            this.bulletWasLaunched = true;
            this.StartCoroutine(this.LaunchCoroutine());
        }
        else
        {
            Logger.LogWarning("Bullet launch coroutine was already started. " + this.name, "BULLET_LAUNCHER");
        }
    }

    private void AnimationEventReceiver_AttackStart()
    {
        Logger.Log("Attack start animation event was received. " + this.name, "BULLET_LAUNCHER", 2);
        this.StartShooting();
    }

    private static string GetResourceName(WeaponName weaponName)
    {
        // Several weapons share generic tracer prefabs, some use their enum name as the resource
        // name, and the weapons set to null or left to the default case get no prefab.
        string resourceName;
        switch (weaponName)
        {
            case WeaponName.Pistol:
            case WeaponName.Grenade:
            case WeaponName.DisruptorGun:
            case WeaponName.ShortaXe:
                resourceName = weaponName.ToString();
                break;
            case WeaponName.SniperGun:
            case WeaponName.SideGun:
            case WeaponName.Bazooka:
            case WeaponName.Shotgun:
            case WeaponName.Knife:
                resourceName = "BT_Base_White";
                break;
            case WeaponName.Vulcan:
            case WeaponName.AssaultGun:
            case WeaponName.LaserGun:
            case WeaponName.MashineGun:
            case WeaponName.GrenadeLauncher:
            case WeaponName.HandBeamGun:
            case WeaponName.Dragon:
                resourceName = "BT_Base_Orange";
                break;
            case WeaponName.RocketLauncher:
                resourceName = "BT_Rocket";
                break;
            case WeaponName.IceBlaster:
            case WeaponName.LongaXe:
                resourceName = "BT_Base_Brown";
                break;
            case WeaponName.GrenadeLauncherArcTool:
                resourceName = "BT_Base_Blue";
                break;
            case WeaponName.OrbitalRay:
                resourceName = "Signal_Gun";
                break;
            case WeaponName.None:
            case WeaponName.Fart:
            case WeaponName.BattleAxe:
                resourceName = null;
                break;
            case WeaponName.NapalmGunGrenade:
                resourceName = "NapalmGrenade";
                break;
            case WeaponName.ShockGunGrenade:
                resourceName = "ShockingLauncherGrenade";
                break;
            // Unlisted weapons log a warning and fall through to a null name.
            default:
                Logger.LogWarning(
                    string.Format("There is no bullet prefab in the Resources folder for the weapon of type {0}", weaponName), 
                    "BULLET_LAUNCHER");
                resourceName = null;
                break;
        }

        Logger.Log(string.Format("Instantiate bullet: {0}", resourceName), "BULLET_LAUNCHER", 2);

        return resourceName;
    }
}
