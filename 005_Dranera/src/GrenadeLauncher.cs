/*
 * Grenade launcher that throws along a ballistic arc at a fixed elevation. StartAttacking creates
 * the grenade and parks it as a kinematic child of the launch point. The base Attacking event then
 * runs LaunchCoroutine, which releases the grenade with a computed velocity, waits the predicted
 * flight time and raises TargetHit. The StartAttacking event must precede the Attacking event,
 * because LaunchGrenade uses the stored grenade.
 */
using System.Collections;
using UnityEngine;

public class GrenadeLauncher : BaseWeaponLauncher
{
    /// <summary>
    /// Elevation in radians, used through Tan and Cos.
    /// </summary>
    private const float THROW_ANGLE = 0.5235988f;

    private ExplosiveProjectile grenade;

    protected override void Start()
    {
        // The base Start subscribes the Attacking event that launches the grenade.
        base.Start();
        this.attackEvents.StartAttacking += this.AttackEvents_AttackStarting;
    }

    private void AttackEvents_AttackStarting()
    {
        this.grenade = (ExplosiveProjectile)this.GetBullet();

        Transform grenadeTransform = this.grenade.transform;
        // Disabling gravity and physics keeps the grenade following the launch point while
        // parented.
        this.grenade.rigidbody.useGravity = false;
        this.grenade.rigidbody.isKinematic = true;
        grenadeTransform.parent = this.initialBulletTransform;
        grenadeTransform.localPosition = Vector3.zero;
        grenadeTransform.localRotation = Quaternion.identity;
    }

    protected override IEnumerator LaunchCoroutine()
    {
        float time = this.LaunchGrenade();
        yield return new WaitForSeconds(time);
        // The hit is reported after the computed flight time, not on collision, and the argument
        // passes the inverse of shotHitTheTarget.
        this.OnTargetHit(new TargetHitEventArgs(this.targetTransform, this.CurrentWeapon, !this.shotHitTheTarget));
    }

    /// <summary>
    /// Scatters only horizontally (y stays 0), so the landing point keeps the target's height; a
    /// range of 0.2 shifts x and z each by at most 0.2.
    /// </summary>
    protected override Vector3 GetDispersionVector(float dispersionRange)
    {
        float deltaX = Random.Range(-dispersionRange, dispersionRange);
        float deltaZ = Random.Range(-dispersionRange, dispersionRange);
        return new Vector3(deltaX, 0, deltaZ);
    }

    private float LaunchGrenade()
    {
        Vector3 targetDispersionVector = this.GetDispersionVector(this.targetRange);
        // The offset runs from the launch point to the scattered landing point. Its magnitude
        // serves as the distance and its y component as the height difference.
        Vector3 deltaVector = this.endPositionOfTrajectory + targetDispersionVector - this.initialBulletTransform.position;

        float horizontalDelta = deltaVector.magnitude;
        float velocity = this.EvaluateGrenadeVelocity(horizontalDelta, deltaVector.y);
        float time = this.GrenadeFlightTime(horizontalDelta, velocity);
        // Missed shots make the grenade play its miss explosion on collision.
        this.grenade.ToPlayMissExplosion = !this.shotHitTheTarget;

        Vector3 velocityVector = this.GetGrenadeVelocityVector(velocity);
        Transform grenadeTransform = this.grenade.transform;
        // Detaching and re-enabling physics hands the grenade over to the rigidbody simulation.
        grenadeTransform.parent = null;
        Rigidbody body = this.grenade.rigidbody;
        body.useGravity = true;
        body.isKinematic = false;
        body.velocity = velocityVector;
        // Spins the grenade about the axis perpendicular to both up and its direction of travel.
        body.angularVelocity = 1.5f * Vector3.Cross(Vector3.up, velocityVector);
        return time;
    }

    /// <summary>
    /// Flight time equals the distance divided by the horizontal speed component v·cos(angle).
    /// </summary>
    private float GrenadeFlightTime(float xDelta, float velocity)
    {
        return xDelta / (Mathf.Cos(THROW_ANGLE) * velocity);
    }

    /// <summary>
    /// Speed for a fixed-angle throw: v = sqrt(g·x² / (2·(x·tanθ − y))) / cosθ. The denominator
    /// must be positive, so y must stay below x·tanθ. With y = 0 the speed reduces to sqrt(g·x /
    /// (2·tanθ)) / cosθ.
    /// </summary>
    private float EvaluateGrenadeVelocity(float xDelta, float yDelta)
    {
        float denominator = 2f * (Mathf.Tan(THROW_ANGLE) * xDelta - yDelta);
        float numerator = Physics.gravity.magnitude * xDelta * xDelta;
        return Mathf.Sqrt(numerator / denominator) / Mathf.Cos(THROW_ANGLE);
    }

    private Vector3 GetGrenadeVelocityVector(float velocityAbsValue)
    {
        // The direction uses the unscattered end point. Only the speed and flight time account for
        // the dispersion.
        Vector3 horizontalVector = this.endPositionOfTrajectory - this.initialBulletTransform.position;
        horizontalVector.y = 0;
        // Adding tanθ upward to a horizontal unit vector and normalizing gives exactly elevation
        // θ.
        Vector3 normalized = (Vector3.up * Mathf.Tan(THROW_ANGLE) + horizontalVector.normalized).normalized;
        return normalized * velocityAbsValue;
    }
}
