using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A pooled hit or miss effect of a shot. Play starts its particle systems; FxFinished is raised
/// when the effect's duration has passed.
/// </summary>
public class BulletHitEffect : CacheObject
{
    [SerializeField]
    private float duration = 1f;

    [SerializeField]
    private ParticleSystem[] particleSystems;

    public event Action<BulletHitEffect> FxFinished;

    public void Play()
    {
        foreach (ParticleSystem system in particleSystems)
        {
            system.Stop(true);
            system.Play(true);
        }

        StartCoroutine(WaitForFinish());
    }

    private IEnumerator WaitForFinish()
    {
        yield return new WaitForSeconds(duration);

        Action<BulletHitEffect> handler = FxFinished;
        if (handler != null)
        {
            handler(this);
        }
    }
}
