/*
 * Shakes this object's position with an iTween tween and then puts it back where it was. The
 * position and rotation are captured when the shake starts and restored by the completion
 * callback, so drift from the shake is undone.
 */
using System.Collections;
using UnityEngine;

public class Shaker : MonoBehaviour
{
	[SerializeField]
	private Vector3 defaultShakeMagnitude = new Vector3(0.5F, 0.5F, 0.5F);
	
	private const string SHAKE_TWEEN_NAME = "ShakeObject";
	
	public void Shake(float duration)
	{
		Hashtable hashtable = GetShakeTweenHashtable(duration, defaultShakeMagnitude);
		iTween.ShakePosition(gameObject, hashtable);
	}
	
	public void Shake(float duration, Vector3 globalMagnitude)
	{
		Hashtable hashtable = GetShakeTweenHashtable(duration, globalMagnitude);
		iTween.ShakePosition(gameObject, hashtable);
	}
	
	/// <summary>
	/// The pivot is captured here, at the start of the shake, and passed as oncompleteparams so
	/// OnShakeFinished receives the pre-shake position and rotation.
	/// </summary>
	private Hashtable GetShakeTweenHashtable(float time, Vector3 magnitude)
	{
		var startingPivots = new PivotInfo(gameObject.transform, false);
		return new Hashtable
		{
			{"name", SHAKE_TWEEN_NAME},
			{"amount", magnitude},
			{"time", time},
			{"oncomplete", "OnShakeFinished"},
			{"oncompletetarget", gameObject},
			{"oncompleteparams", startingPivots}
		};
	}
	
	/// <summary>
	/// Called by iTween by name through oncomplete on this object.
	/// </summary>
	private void OnShakeFinished(PivotInfo initialPivot)
	{
		transform.position = initialPivot.Position;
		transform.rotation = initialPivot.Rotation;
	}
}
