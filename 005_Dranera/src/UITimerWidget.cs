/*
 * Shows a countdown for a runnable timer, refreshing every frame, and hides itself when there is
 * no timer or no time is left.
 */
using System;
using Dranera.PocketTroopers.Unity.Scheduler;
using UnityEngine;

public class UITimerWidget : UIWidgetContainer
{
	[SerializeField]
	private UILabel label;

	[SerializeField]
	private UISprite background;

	private IRunnable timer;

	[SerializeField]
	private int hoursForRedTimer = 1;

	public void SetTimer(IRunnable timer)
	{
		this.timer = timer;
		SetupLabel(timer);
	}

	private void Update()
	{
		// Once the widget is deactivated, Unity stops calling Update, so only another SetTimer
		// call can show it again.
		SetupLabel(timer);
	}

	private void SetupLabel(IRunnable timer)
	{
		if (timer != null && timer.TimeRemaining > TimeSpan.Zero)
		{
			base.gameObject.SetActive(true);
			// At or below the threshold the background turns red: with the default 1, 59 minutes
			// is red and 1h30 is black.
			background.spriteName = ((timer.TimeRemaining.TotalHours <= (double)hoursForRedTimer) ? "timer_red" : "timer_black");
			label.text = DateTimeUtility.ToShortSingleString(timer.TimeRemaining);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}
}
