/*
 * Carries the collect button position to the reward-collection handlers.
 */
using System;
using UnityEngine;

public sealed class CollectRewardEventArgs : EventArgs
{
	public Vector3 CollectButtonPosition { get; private set; }

	public CollectRewardEventArgs(Vector3 collectButtonPosition)
	{
		CollectButtonPosition = collectButtonPosition;
	}
}
