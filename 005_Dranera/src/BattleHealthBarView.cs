/*
 * Shows an army name and a health slider. A new health value is animated over lerpTime seconds
 * while the object is active and is applied at once while it is inactive.
 */
using UnityEngine;
using System.Collections;

public class BattleHealthBarView : MonoBehaviour
{
    [SerializeField]
    protected UISlider healthBar;

    [SerializeField]
    protected UILabel armyNameLabel;

    [SerializeField]
    protected float lerpTime = 1.0f;

    string text;
    float healthValue;

    public string Text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
            armyNameLabel.text = text;
        }
    }

    public float HealthValue
    {
        get
        {
            return healthValue;
        }

        set
        {
            healthValue = value;

            if (gameObject.activeInHierarchy)
            {
                // Stopping first means a new value interrupts a running animation, and the next
                // animation starts from the value currently shown.
                StopAllCoroutines();
                StartCoroutine(SmoothChangeValue());
            }
            else
            {
                // Coroutines cannot start on an inactive object, so the slider is set directly.
                healthBar.value = healthValue;
            }
        }
    }

    public void Show()
    {
        healthBar.gameObject.SetActive(true);
        armyNameLabel.enabled = true;
    }

    public void Hide()
    {
        healthBar.gameObject.SetActive(false);
        armyNameLabel.enabled = false;
    }

    IEnumerator SmoothChangeValue()
    {
        float from = healthBar.value;
        float to = healthValue;
        float t = 0.0f;

        while (t < lerpTime)
        {
            // t / lerpTime moves from 0 toward 1. For example, with lerpTime 1 and t 0.25, the bar
            // shows a quarter of the way from 'from' to 'to'.
            healthBar.value = Mathf.Lerp(from, to, t / lerpTime);
            yield return null;
            t += Time.deltaTime;
        }

        // The loop exits before the fraction reaches 1, so this final assignment snaps the bar to
        // the exact target.
        healthBar.value = to;
    }
}
