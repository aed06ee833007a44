/*
 * Projectile that spawns a randomly chosen explosion prefab and then destroys itself. Unless
 * keepAlive is set, Start stops its particles after LifeTime and destroys the object two seconds
 * later. On collision it plays a miss explosion when ToPlayMissExplosion is set and miss prefabs
 * exist, and the normal explosion otherwise. Explode can also be called directly. Each explosion
 * instance is destroyed after five seconds and can shake the battle camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosiveProjectile : Bullet
{
    private const float TIME_TO_DESTROY_MAIN_OBJECT = 2f;

    private const float EXPLOSION_DURATION = 5f;

    private const float CAMERA_SHAKE_DURATION = 0.4f;

    [SerializeField]
    protected ParticleSystem particles;

    [SerializeField]
    protected GameObject[] explosions;

    [SerializeField]
    protected GameObject[] missExplosions;

    [SerializeField]
    protected bool isShakeCamera;

    public bool ToPlayMissExplosion { get; set; }

    private BattleCameraManager CameraManager
    {
        get
        {
            return Singleton<BattleCameraManager>.Instance;
        }
    }

    protected override void Start()
    {
        // Kept-alive projectiles skip both timers, so only an explosion removes them.
        if (this.keepAlive)
        {
            return;
        }

        this.Invoke("StopParticles", this.LifeTime);
        // The extra delay lets the stopped particles finish fading before the object is removed.
        Object.Destroy(this.gameObject, this.LifeTime + TIME_TO_DESTROY_MAIN_OBJECT);
    }

    public void Explode(Vector3 explosionPosition, Quaternion explosionOrientation)
    {
        this.PlayExplosion(this.explosions, explosionPosition, explosionOrientation);
    }

    private void PlayExplosion(IList<GameObject> prefabsArray, Vector3 explosionPosition, Quaternion explosionOrientation)
    {
        // Random.Range with ints excludes the upper bound, so the index is always within 0 to
        // Count-1.
        GameObject explosion = (GameObject)Instantiate(prefabsArray[Random.Range(0, prefabsArray.Count)]);
        if (this.isShakeCamera)
        {
            this.CameraManager.ShakeCamera(CAMERA_SHAKE_DURATION);
        }

        explosion.transform.position = explosionPosition;
        explosion.transform.rotation = explosionOrientation;
        // The explosion is timed independently, so it outlives the projectile destroyed on the
        // next line.
        Destroy(explosion, EXPLOSION_DURATION);
        Destroy(this.gameObject);
    }

    private void MissedExplosion(Vector3 explosionPosition, Quaternion explosionOrientation)
    {
        this.PlayExplosion(this.missExplosions, explosionPosition, explosionOrientation);
    }

    protected void StopParticles()
    {
        if (this.particles != null)
        {
            this.particles.Stop(true);
        }
    }

    protected void OnCollisionEnter(Collision collisionInfo)
    {
        if (this.ToPlayMissExplosion)
        {
            // With no miss prefabs configured, a missed projectile ignores the collision and is
            // left to its Start timers.
            if (this.missExplosions == null)
            {
                return;
            }

            if (this.missExplosions.Length == 0)
            {
                return;
            }

            this.MissedExplosion(transform.position, transform.rotation);
        }
        else
        {
            // Hit explosions use world-aligned orientation, while miss explosions keep the
            // projectile's rotation.
            this.Explode(transform.position, Quaternion.identity);
        }
    }
}
