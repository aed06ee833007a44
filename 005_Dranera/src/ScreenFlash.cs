using System.Collections;
using UnityEngine;

/// <summary>
/// Flashes the screen: the widget takes FlashColor, fades in over FadeInTime and, unless the
/// flash is held, fades out again over FadeOutTime.
/// </summary>
public class ScreenFlash : MonoBehaviour
{
    [SerializeField]
    private UIWidget flashWidget;

    public float FadeInTime { get; set; }

    public float FadeOutTime { get; set; }

    public Color FlashColor { get; set; }

    public void Flash(bool isHeld)
    {
        StopAllCoroutines();
        StartCoroutine(PlayFlash(isHeld));
    }

    private IEnumerator PlayFlash(bool isHeld)
    {
        flashWidget.color = FlashColor;
        yield return StartCoroutine(Fade(0f, 1f, FadeInTime));
        if (!isHeld)
        {
            yield return StartCoroutine(Fade(1f, 0f, FadeOutTime));
        }
    }

    private IEnumerator Fade(float from, float to, float time)
    {
        for (float elapsed = 0f; elapsed < time; elapsed += Time.deltaTime)
        {
            flashWidget.alpha = Mathf.Lerp(from, to, elapsed / time);
            yield return null;
        }

        flashWidget.alpha = to;
    }
}
