/*
 * Flies a pooled bullet toward a target and returns it to BulletsManager when done. Launch turns
 * the object to face the target. On a hit it starts the hit flight, and on a miss it starts the
 * miss behaviour, then subscribes to that part's finish event. The finish handler unsubscribes,
 * deactivates the object and puts it back in the pool. Finish is raised only after a hit flight,
 * never after a miss.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Represents behaviour script to bind to bullet prefabs with.
/// </summary>
public class BulletProjectile : CacheObject
{
    [SerializeField]
    private BulletFlight bulletFlight;

    [SerializeField]
    private MissedBulletBehaviour missedBulletFlight;
    
    public event Action Finish;

    public void Launch(Vector3 target, bool isHit, WeaponName weapon, WeaponAttackType attackType)
    {
        float speed = WeaponProperties.GetBulletStartSpeed(weapon, attackType);

        // Facing is set before either flight starts, with world up as the roll reference.
        transform.rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);

        if (isHit)
        {
            bulletFlight.FlightFinished += BulletFlight_FlightFinished;
            bulletFlight.StartFlightToTarget(target, speed);
        }
        else
        {
            missedBulletFlight.StartMissBehaviour(weapon, attackType, target, speed);
            missedBulletFlight.MissActionFinished += MissedBulletFlight_MissActionFinished;
        }
    }

    private void MissedBulletFlight_MissActionFinished()
    {
        missedBulletFlight.MissActionFinished -= MissedBulletFlight_MissActionFinished;
        gameObject.SetActive(false);
        Singleton<BulletsManager>.Instance.PutProjectile(this);
    }

    private void BulletFlight_FlightFinished(BulletFlightFinishedEventArgs e)
    {
        bulletFlight.FlightFinished -= BulletFlight_FlightFinished;
        gameObject.SetActive(false);
        Singleton<BulletsManager>.Instance.PutProjectile(this);
        OnFinish();
    }

    private void OnFinish()
    {
        if (Finish != null)
        {
            Finish();
        }
    }
}
