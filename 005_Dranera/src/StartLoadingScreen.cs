/*
 * Plays the startup splash. The logo shows briefly and fades out, then the splash fades in while
 * the loading label cycles its dots. The Start scene loads only after the splash fade completes
 * and the game initializer reports that it is ready. Each step starts the next one from a tween
 * finish callback or a coroutine.
 */
using System.Collections;
using UnityEngine;

public sealed class StartLoadingScreen : MonoBehaviour
{
    private const float DOTS_INTERVAL = 0.5f;
    private const float FADE_INTERVAL = 0.5f;
    private const float SHOW_TIME = 0.2f;
    private const string START_SCENE_NAME = "Start";

    [SerializeField]
    private GameInitializer gameInitializer;

    [SerializeField]
    private UILabel loadingLabel;

    [SerializeField]
    private UIWidget splashWidget;

    [SerializeField]
    private UIWidget logoWidget;

    private void Start()
    {
        StartCoroutine(StartSplashSequence());
    }

    private IEnumerator StartSplashSequence()
    {
        // The splash starts hidden and the logo fully visible, so the first thing seen is the logo
        // alone.
        splashWidget.alpha = 0;
        logoWidget.alpha = 1;

        yield return new WaitForSeconds(SHOW_TIME);

        NGUITools.SetActiveChildren(gameObject, true);
        var logoFadeOutTween = TweenAlpha.Begin(logoWidget.gameObject, FADE_INTERVAL, 0);

        // The splash fade-in is chained to the end of the logo fade-out, so the two never overlap.
        EventDelegate.Set(logoFadeOutTween.onFinished, OnLogoFadeOutFinished);
        NGUITools.SetActiveChildren(gameObject, true);

        StartCoroutine(LoadingDotsCoroutine());
    }

    private void OnLogoFadeOutFinished()
    {
        var fadeInTween = TweenAlpha.Begin(splashWidget.gameObject, FADE_INTERVAL, 1);
        EventDelegate.Set(fadeInTween.onFinished, OnSplashFadeInFinished);
    }
    
    private void OnSplashFadeInFinished()
    {
        StartCoroutine(LoadStartSceneCoroutine());
    }

    /// <summary>
    /// Waits two frame ends, then polls every frame until initialization finishes. A slow
    /// initializer simply holds the splash on screen.
    /// </summary>
    private IEnumerator LoadStartSceneCoroutine()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        while (!gameInitializer.IsInitialized)
        {
            yield return null;
        }
        
        Application.LoadLevel(START_SCENE_NAME);
    }

    private IEnumerator LoadingDotsCoroutine()
    {
        while (true)
        {
            // Cycles the label, for example from Loading to Loading. to Loading.. to Loading...
            // and back to Loading, one step every half second.
            if (!loadingLabel.text.EndsWith("..."))
            {
                loadingLabel.text += ".";
            }
            else
            {
                loadingLabel.text = loadingLabel.text.Replace("...", string.Empty);
            }

            yield return new WaitForSeconds(DOTS_INTERVAL);
        }
    }
}
