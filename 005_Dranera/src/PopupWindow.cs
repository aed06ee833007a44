using System.Collections;
using UnityEngine;

/// <summary>
/// Popup that fades its panel in on Show and out on Close; the base Close runs only after the
/// fade-out finishes.
/// </summary>
public abstract class PopupWindow : Popup
{
    [SerializeField]
    private UITransparentEventButton closingBackground;

    [SerializeField]
    private PopupResizer popupResizer;

    [SerializeField]
    private bool considerInactive = true;

    protected PopupResizer PopupResizer { get { return popupResizer; } }

    protected override void Start()
    {
        base.Start();

        if (closingBackground != null)
        {
            closingBackground.Click += CloseButton_Click;
        }
    }

    public override void Show()
    {
        panel.alpha = 0.01f; // sometimes Unity puts the popup over the fader or to the center of the screen on the first frame
        panel.gameObject.SetActive(true);
        StartCoroutine(StartTweenDelayed());

        if (PopupResizer != null)
        {
            PopupResizer.UpdatePopupHeight();
        }
    }

    public override void Close()
    {
        // Hiding is processed by FadeoutTween, that makes child panel invisible.
        FadeOut();
    }

    private IEnumerator StartTweenDelayed()
    {
        // This is a solution for blinking popup on show.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        // Fades from the 0.01 alpha set in Show up to full over 0.1 seconds.
        TweenAlpha.Begin(panel.gameObject, 0.1f, 1);
    }

    private void FadeOut()
    {
        var tween = TweenAlpha.Begin(panel.gameObject, 0.1f, 0);
        // oneShot removes the handler after it fires, so each fade-out calls base.Close once.
        EventDelegate.Add(tween.onFinished, Disable, oneShot:true);
    }

    private void Disable()
    {
        base.Close();
    }
}
