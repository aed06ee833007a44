using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a short hint over the screen; a new hint replaces the one shown. Hints are also written
/// to the log.
/// </summary>
public class UIHintController : Singleton<UIHintController>
{
    private const float HINT_SHOWING_TIME = 2f;

    [SerializeField]
    private UILabel hintLabel;

    public void ShowHint(string text, Color color)
    {
        ShowHint(text, color, HINT_SHOWING_TIME);
    }

    /// <summary>
    /// Shows the hint at the pivot for the appearing and disappearing time together.
    /// </summary>
    public void ShowHint(Transform pivot, string text, Color color, int fontSize, float appearingTime, float disappearingTime)
    {
        hintLabel.transform.position = pivot.position;
        ShowHint(text, color, appearingTime + disappearingTime);
    }

    private void ShowHint(string text, Color color, float showingTime)
    {
        Logger.Log("Hint: " + text, "UI");
        hintLabel.text = text;
        hintLabel.color = color;
        hintLabel.gameObject.SetActive(true);

        StopAllCoroutines();
        StartCoroutine(HideHintDelayed(showingTime));
    }

    private IEnumerator HideHintDelayed(float delay)
    {
        yield return new WaitForSeconds(delay);
        hintLabel.gameObject.SetActive(false);
    }
}
