using System;
using UnityEngine;

/// <summary>
/// Tweens the battle camera to its initial battle pose and raises TweenFinished when it is there.
/// </summary>
public class BattleCameraTweenTransform : Singleton<BattleCameraTweenTransform>
{
    [SerializeField]
    private Transform cameraTransform;

    [SerializeField]
    private Transform battleInitialStatePivot;

    public event Action TweenFinished;

    public void TweenCameraToBattleInitialState(float duration)
    {
        TweenTransform tween = TweenTransform.Begin(cameraTransform.gameObject, duration, cameraTransform, battleInitialStatePivot);
        tween.SetOnFinished(OnTweenFinished);
    }

    private void OnTweenFinished()
    {
        if (TweenFinished != null)
        {
            TweenFinished();
        }
    }
}
