using System;
using System.Collections;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Flies a bullet that misses: it passes over its target and flies on for the same distance
/// again, then reports the miss as finished.
/// </summary>
public class MissedBulletBehaviour : MonoBehaviour
{
    private const float MISS_HEIGHT = 1f;

    public event Action MissActionFinished;

    public void StartMissBehaviour(WeaponName weapon, WeaponAttackType attackType, Vector3 target, float speed)
    {
        Vector3 start = transform.position;
        Vector3 missPoint = target + Vector3.up * MISS_HEIGHT;
        StartCoroutine(Fly(missPoint + (missPoint - start), speed));
    }

    private IEnumerator Fly(Vector3 end, float speed)
    {
        float step = speed * Time.deltaTime;
        while (Vector3.Distance(transform.position, end) > step)
        {
            transform.position += (end - transform.position).normalized * step;
            yield return null;
        }

        transform.position = end;

        Action handler = MissActionFinished;
        if (handler != null)
        {
            handler();
        }
    }
}
