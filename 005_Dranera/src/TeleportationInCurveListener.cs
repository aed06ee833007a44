/*
 * Raises SoldierDisappeared once when the animator's teleportation curve parameter passes 0.8.
 * StartListeningCurve starts a coroutine that reads the parameter every frame.
 */
using System;
using System.Collections;
using UnityEngine;

public class TeleportationInCurveListener : MonoBehaviour
{
	private const float THROW_EVENT_THRESHOLD = 0.8f;
	private const string TELEPORTATION_IN_CURVE = "teleportationInCurve";
	public static int teleportationInId = Animator.StringToHash(TELEPORTATION_IN_CURVE);
	
	[SerializeField]
	protected Animator soldierAnimator;
	
	private bool isListeningCurve;
	
	public event Action SoldierDisappeared;
		
	public void StartListeningCurve()
	{
		isListeningCurve = true;
		StartCoroutine(ListenToAnimCurveCoroutine());
	}
	
	private IEnumerator ListenToAnimCurveCoroutine()
	{
		while (isListeningCurve)
		{
			// Yielding first means the curve is first read on the frame after listening starts.
			yield return null;

			float newValue = soldierAnimator.GetFloat(teleportationInId);
			if (newValue > THROW_EVENT_THRESHOLD )
			{
				// Listening stops before the event is raised, so one crossing fires the event only
				// once.
				isListeningCurve = false;
				OnSoldierDisappeared();
			}
		}
	}
	
	private void OnSoldierDisappeared()
	{
		Action handler = SoldierDisappeared;
		if (handler != null)
		{
			handler();
		}
	}
}
