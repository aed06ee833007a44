using UnityEngine;

/// <summary>
/// Visual effect, which uses flash at the viewport.
/// </summary>
public sealed class ScreenFlashEffect : VisualEffect
{
    [Tooltip("Object responsible for visualizing of screen flash.")]
    [SerializeField]
    private ScreenFlash flash;

    public override void Play()
    {
        this.flash.Flash(false);
    }
}
