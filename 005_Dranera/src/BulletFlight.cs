using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Flies a bullet straight to its target at the given speed and reports when it is there.
/// </summary>
public class BulletFlight : MonoBehaviour
{
    public event Action<BulletFlightFinishedEventArgs> FlightFinished;

    public void StartFlightToTarget(Vector3 target, float speed)
    {
        StartCoroutine(Fly(target, speed));
    }

    private IEnumerator Fly(Vector3 target, float speed)
    {
        float step = speed * Time.deltaTime;
        while (Vector3.Distance(transform.position, target) > step)
        {
            transform.position += (target - transform.position).normalized * step;
            yield return null;
        }

        transform.position = target;

        Action<BulletFlightFinishedEventArgs> handler = FlightFinished;
        if (handler != null)
        {
            handler(new BulletFlightFinishedEventArgs());
        }
    }
}
