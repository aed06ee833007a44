using UnityEngine;

/// <summary>
/// Example script usage -- sets the duration of the child tweens from the current progress bar value.
/// </summary>

public class Tutorial5 : MonoBehaviour
{
	public void SetDurationToCurrentProgress ()
	{
		UITweener[] tweens = GetComponentsInChildren<UITweener>();

		// Progress 0 gives 2 seconds, 1 gives 0.5, and 0.5 gives 1.25.
		foreach (UITweener t in tweens)
			t.duration = Mathf.Lerp(2f, 0.5f, UIProgressBar.current.value);
	}
}
