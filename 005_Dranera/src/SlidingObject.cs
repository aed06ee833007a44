using UnityEngine;

/// <summary>
/// An object that slides onto the screen to its shown position and off it to its hidden one.
/// </summary>
public class SlidingObject : MonoBehaviour
{
    [SerializeField]
    private Vector3 shownPosition;

    [SerializeField]
    private Vector3 hiddenPosition;

    [SerializeField]
    private float slidingTime = 0.3f;

    public void BringIn()
    {
        TweenPosition.Begin(gameObject, slidingTime, shownPosition);
    }

    public void Dismiss()
    {
        TweenPosition.Begin(gameObject, slidingTime, hiddenPosition);
    }
}
