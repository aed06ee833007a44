using System.Collections;
using UnityEngine;

/// <summary>
/// Blocks the player's input while the game waits, e.g. for the server. Input is blocked at once;
/// the waiting indicator appears only after the delay, so short waits do not flash it.
/// </summary>
public class ProgressHUD : PersistentGenericSingleton<ProgressHUD>
{
    private const float INDICATOR_DELAY = 0.5f;

    [SerializeField]
    private GameObject indicator;

    public bool IsInputBlocked { get; private set; }

    public void Show()
    {
        Show(INDICATOR_DELAY);
    }

    public void ShowWithAdditionalDelay(float additionalDelay)
    {
        Show(INDICATOR_DELAY + additionalDelay);
    }

    public void Show(float indicatorDelay)
    {
        IsInputBlocked = true;
        StopAllCoroutines();
        StartCoroutine(ShowIndicatorDelayed(indicatorDelay));
    }

    public void Hide()
    {
        StopAllCoroutines();
        IsInputBlocked = false;
        SetIndicatorVisible(false);
    }

    private IEnumerator ShowIndicatorDelayed(float delay)
    {
        yield return new WaitForSeconds(delay);
        SetIndicatorVisible(true);
    }

    /// <summary>
    /// A HUD created on demand has no indicator object and only blocks input.
    /// </summary>
    private void SetIndicatorVisible(bool isVisible)
    {
        if (indicator != null)
        {
            indicator.SetActive(isVisible);
        }
    }
}
