using System;
using UnityEngine;

/// <summary>
/// The gestures of the first finger only: Pressed when it touches the screen and Tap when it taps,
/// with the screen position.
/// </summary>
public class SingleFingerGestures : LazyPersistentSingleton<SingleFingerGestures>
{
    private const int FIRST_FINGER = 0;

    public event Action<Vector2> Pressed;

    public event Action<Vector2> Tap;

    protected void OnEnable()
    {
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
    }

    protected void OnDisable()
    {
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
    }

    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (fingerIndex == FIRST_FINGER && Pressed != null)
        {
            Pressed(fingerPos);
        }
    }

    private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        if (fingerIndex == FIRST_FINGER && Tap != null)
        {
            Tap(fingerPos);
        }
    }
}
