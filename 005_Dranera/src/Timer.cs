/*
 * App-wide singleton that raises Tick with the current UTC time roughly once per second, driven by
 * Unity's frame updates.
 */
using System;
using Dranera.PocketTroopers.Unity.Scheduler;
using UnityEngine;

public class Timer : PersistentGenericSingleton<Timer>, ITimer
{
	private const float TICK_TIME = 1f;

	private float lastTimeStamp;

	public float TickIntervalSeconds
	{
		get
		{
			return 1f;
		}
	}

	public event Action<TimerEventArgs> Tick;

	protected override void Awake()
	{
		base.Awake();
		lastTimeStamp = Time.time;
	}

	protected void Update()
	{
		// Fires on the first frame after more than one second has passed, timing from that frame:
		// last 10.0, frame at 11.02 ticks, and the next tick comes after 12.02.
		if (Time.time - lastTimeStamp > TickIntervalSeconds)
		{
			lastTimeStamp = Time.time;
			OnTick(new TimerEventArgs(DateTime.UtcNow));
		}
	}

	private void OnTick(TimerEventArgs args)
	{
		Action<TimerEventArgs> tick = this.Tick;
		if (tick != null)
		{
			tick(args);
		}
	}
}
