using System;
using UnityEngine;

/// <summary>
/// The base class for an animated widget that slides in and out of the screen.
/// </summary>
public abstract class UIAnimatedTransition : MonoBehaviour
{
    /// <summary>
    /// Indicates that this animated widget is visible.
    /// </summary>
    public abstract bool IsVisible { get; }

    /// <summary>
    /// Gets or sets the length of the transition animation.
    /// </summary>
    public abstract float AnimDuration { get; set; }

    /// <summary>
    /// Occurs when the shown transition completes.
    /// </summary>
    public event Action Shown;

    /// <summary>
    /// Occurs when the hidden transition completes.
    /// </summary>
    public event Action Hidden;

    /// <summary>
    /// Raises a Shown event.
    /// </summary>
    protected void OnShown()
    {
        // The handler is copied first, so a listener removed between the null check and the call
        // cannot cause a null call.
        var handler = this.Shown;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Raises a Hidden event.
    /// </summary>
    protected void OnHidden()
    {
        // The same local copy guards the Hidden event.
        var handler = this.Hidden;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Starts the transition animation.
    /// </summary>
    /// <param name="isInstant">
    /// Indicates that the animation must be skipped.
    /// </param>
    public abstract void Show(bool isInstant = false);

    /// <summary>
    /// Starts a visitbility animation.
    /// </summary>
    /// <param name="isInstant">
    /// Indicates that the animation must be skipped.
    /// </param>
    public abstract void Hide(bool isInstant = false);
}
