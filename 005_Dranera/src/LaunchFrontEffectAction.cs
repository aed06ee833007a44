/*
 * Fires a bullet projectile at a target soldier and continues the action chain only when the
 * projectile reports Finish. The constructor already fetches, positions and activates the bullet;
 * Execute attaches the finish handler and launches it. On finish, the weapon's hit sound plays at
 * the target before InvokeNextActions.
 */
using UnityEngine;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Actions;

public class LaunchFrontEffectAction : ExecutingAction
{
  private readonly BulletProjectile bulletProjectile;
  private readonly BattleSoldierView target;
  private readonly WeaponName weapon;
  private readonly WeaponAttackType attackType;

  public LaunchFrontEffectAction(Vector3 position, Quaternion rotation, BattleSoldierView target, WeaponName weapon, WeaponAttackType attackType)
  {
    this.target = target;
    this.weapon = weapon;
    this.attackType = attackType;

    bulletProjectile = Singleton<BulletsManager>.Instance.GetBulletProjectile(weapon, attackType);
    bulletProjectile.transform.position = position;
    bulletProjectile.transform.rotation = rotation;
    bulletProjectile.gameObject.SetActive(true);
  }

  public override void Execute()
  {
    bulletProjectile.Finish += BulletProjectile_Finish;
    bulletProjectile.Launch(target.transform.position, true, weapon, attackType);
  }

  private void BulletProjectile_Finish()
  {
    // Unsubscribing first means a later Finish from the same projectile does not run this action's
    // next steps again.
    bulletProjectile.Finish -= BulletProjectile_Finish;
    PersistentGenericSingleton<AudioController>.Instance.PlayBattleSfx(AudioKeys.GetWeaponHitEffectSFX(weapon), target.transform);
    InvokeNextActions();
  }
}
