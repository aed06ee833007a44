/*
 * Plays a group of particle systems and an optional object hierarchy for a set duration. ShowFX
 * restarts the string-named StartFXShowing coroutine, which shows the parts and waits duration
 * seconds. Unless the effect is persistent, it then calls HideFX to stop the parts and raise
 * FXFinished. The delayed overload raises FXStarted before showing. Parts are hidden in Awake, so
 * nothing plays until asked.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Class represents effect viewer, which determines showing of the particle systems. Each object has it's own collection of the particle systems
/// because they can be emitted in the same time. <br/>
/// Inherit it if you want to create your specific effect object.
/// </summary>
public class VisualEffectObject : MonoBehaviour
{
    [Tooltip("Effect duration.")]
    [SerializeField]
    private float duration;

    [Tooltip("Parent game objects to hide when effect hiding.")]
    [SerializeField]
    private GameObject hidingObjects;

    [Tooltip("Shows if effect persistent.")]
    [SerializeField]
    private bool persistent;

    [Tooltip("The collection of particle systems that effect uses.")]
    [SerializeField]
    private ParticleSystem[] particleSystems;

    public event Action FXStarted;

    public event Action FXFinished;

    protected float Duration
    {
        get { return duration; }
    }

    private void Awake()
    {
        HideParts();
    }

    public void ShowFX()
    {
        // Stopping by the same string name cancels any earlier run, so a repeated ShowFX restarts
        // the timer instead of letting the earlier run hide the effect early.
        StopCoroutine("StartFXShowing");
        StartCoroutine("StartFXShowing");
    }

    public void ShowFX(float delay)
    {
        // This delayed start is not cancelled by later calls, and it holds the only call to
        // OnFXStarted in this class.
        StartCoroutine(ShowWithDelay(delay));
    }

    public void HideFX()
    {
        HideParts();
        OnFXFinished();
    }

    protected void OnFXFinished()
    {
        if (FXFinished != null)
        {
            FXFinished();
        }
    }

    protected void OnFXStarted()
    {
        if (FXStarted != null)
        {
            FXStarted();
        }
    }

    private void ShowParts()
    {
        if (hidingObjects != null)
        {
            // Toggling off and then on re-enables the hierarchy, so on-enable behaviour restarts
            // even if the hierarchy was already active.
            hidingObjects.SetActive(false);
            hidingObjects.SetActive(true);
        }
        
        foreach (ParticleSystem system in particleSystems)
        {
            // Stopping before playing restarts each system, children included, from the beginning.
            system.Stop(true);
            system.Play(true);
        }
    }

    private void HideParts()
    {     
        foreach (ParticleSystem system in particleSystems)
        {
            system.Stop(true);
        }

        if (hidingObjects != null)
        {            
            hidingObjects.SetActive(false);
        }
    }

    private IEnumerator ShowWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        OnFXStarted();
        ShowFX();
    }

    private IEnumerator StartFXShowing()
    {
        ShowParts();
        yield return new WaitForSeconds(duration);

        if (!persistent)
        {
            HideFX();
        }
    }
}
