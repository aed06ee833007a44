// Stand-in for the FingerGestures plugin: the global gesture events; there is no touch input here, so they fire only when a host or test invokes them.
using System;
using UnityEngine;

public static class FingerGestures
{
    /// <summary>
    /// (finger index, finger position).
    /// </summary>
    public static Action<int, Vector2> OnFingerDown;

    /// <summary>
    /// (finger index, finger position).
    /// </summary>
    public static Action<int, Vector2> OnFingerMove;

    /// <summary>
    /// (finger index, finger position, tap count).
    /// </summary>
    public static Action<int, Vector2, int> OnFingerTap;

    /// <summary>
    /// (finger position, start position).
    /// </summary>
    public static Action<Vector2, Vector2> OnDragBegin;

    /// <summary>
    /// (finger position, delta since the last move).
    /// </summary>
    public static Action<Vector2, Vector2> OnDragMove;

    /// <summary>
    /// (finger position).
    /// </summary>
    public static Action<Vector2> OnDragEnd;

    /// <summary>
    /// The shared default recognizers.
    /// </summary>
    public static class Defaults
    {
        public static readonly TapGestureRecognizer Tap = new TapGestureRecognizer();
    }
}
