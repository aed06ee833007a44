/*
 * Throws a stone along a ballistic arc from the launcher to the target, then hands it to physics
 * with a small random rebound. Start hooks the attack event that parents a pooled stone at the
 * launch point. LaunchCoroutine detaches the stone, moves it along the computed arc every frame
 * and raises the target-hit event once it lands. A hit raises the end point, while dispersion
 * offsets its height. The aim point is pulled toward the thrower by the trooper's half width.
 */
using System;
using System.Collections;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;
using Object = UnityEngine.Object;

public class StoneLauncher : BaseWeaponLauncher
{
	private Bullet stone;

	private Transform stoneTransform;

	private Rigidbody stoneRigidbody;

	private const float GRAVITY_ACCELERATION = 9.8f;

	private const float MAX_REBOUND_VELOCITY_FACTOR = 0.1f;

	private const float MIN_REBOUND_VELOCITY_FACTOR = 0.05f;

	private const float THROW_VELOCITY = 30f;

	private const float TROOPER_FATNESS = 0.285f;

	/// <summary>
	/// Splits a vector or speed into its horizontal length on the XZ plane and its vertical
	/// component.
	/// </summary>
	private struct VectorProjections
	{
		public VectorProjections(float magnitude, float angle)
			: this()
		{
			XZProjection = magnitude * Mathf.Cos(angle);
			YProjection = magnitude * Mathf.Sin(angle);
		}

		public VectorProjections(Vector3 vector)
			: this()
		{
			YProjection = vector.y;
			// Horizontal length is the square root of the squared magnitude minus the squared
			// vertical part.
			XZProjection = Mathf.Sqrt(vector.sqrMagnitude - YProjection * YProjection);
		}

		public float XZProjection
		{
			get;
			private set;
		}

		public float YProjection
		{
			get;
			private set;
		}
	}

	protected override void Start()
	{
		base.Start();
		attackEvents.StartAttacking += AttackEvents_AttackStarting;
	}

	public override void Initialize(Transform target, WeaponName weaponName, bool shotSucceeded)
	{
		base.Initialize(target, weaponName, shotSucceeded);
		if (shotHitTheTarget)
		{
			// A successful shot is aimed 0.8 units higher than a miss.
			endPositionOfTrajectory += new Vector3(0f, 0.8f);
		}
	}

	/// <summary>
	/// Gravity stays off while the stone rides the launch point, because the flight is scripted
	/// until it lands.
	/// </summary>
	private void AttackEvents_AttackStarting()
	{
		stone = GetBullet();
		stoneTransform = stone.transform;
		stoneRigidbody = stone.rigidbody;
		stoneRigidbody.useGravity = false;
		stoneTransform.parent = initialBulletTransform;
		stoneTransform.localPosition = Vector3.zero;
		stoneTransform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Despite the name z, the random offset of up to plus or minus the range is applied to the
	/// height only.
	/// </summary>
	protected override Vector3 GetDispersionVector(float dispersionRange)
	{
		float z = UnityEngine.Random.Range(0f - dispersionRange, dispersionRange);
		return new Vector3(0f, z);
	}

	protected override IEnumerator LaunchCoroutine()
	{
		stoneTransform.parent = null;
		Vector3 startPosition = stoneTransform.position;
		Vector3 endPosition = GetTargetPoint(endPositionOfTrajectory, targetRange);
		yield return StartCoroutine(FlightCoroutine(startPosition, endPosition, THROW_VELOCITY));
		Logger.Log("Stone launcher has finished work. " + base.name, "BULLET_LAUNCHER");
		OnTargetHit(new TargetHitEventArgs(targetTransform, CurrentWeapon, !shotHitTheTarget));
	}

	/// <summary>
	/// The position is computed directly from elapsed time each frame rather than accumulated, so
	/// frame rate does not change the path. Once elapsed time passes the flight time, the stone is
	/// snapped to the exact end point and its velocity at that moment seeds the rebound.
	/// </summary>
	private IEnumerator FlightCoroutine(Vector3 startPosition, Vector3 endPoint, float startVelocity)
	{
		float startTime = Time.time;
		Vector3 displacement = endPoint - startPosition;
		VectorProjections displacementProjection = new VectorProjections(displacement);
		VectorProjections startVelocityProjections = GetStartVelocityProjections(displacementProjection.XZProjection, displacementProjection.YProjection, startVelocity);
		// Horizontal motion has constant speed, so flight time is horizontal distance over
		// horizontal speed.
		float timeToEndPoint = displacementProjection.XZProjection / startVelocityProjections.XZProjection;
		Vector3 xzUnitVector = GetXZUnitVector(displacement);
		float time;
		for (time = Time.time - startTime; time < timeToEndPoint; time = Time.time - startTime)
		{
			Vector3 positionDelta = GetPositionDelta(time, startVelocityProjections, xzUnitVector);
			stoneTransform.position = startPosition + positionDelta;
			yield return null;
		}
		stoneTransform.position = endPoint;
		Vector3 instantaneousVelocity = GetInstantaneousVelocity(timeToEndPoint, startVelocityProjections, xzUnitVector);
		StoneRebound(instantaneousVelocity);
	}

	/// <summary>
	/// Solves for the lower of the two launch angles that reach a point deltaX away horizontally
	/// and deltaY up at the given speed: tan = (v² - sqrt(v⁴ - 2g·deltaY·v² - g²·deltaX²)) /
	/// (g·deltaX), where 19.6 is 2g. Example: v = 30, deltaX = 10, deltaY = 0 gives tan ≈ 9.184 -
	/// 9.129 ≈ 0.055, an angle of about 3 degrees and a flight time of about 0.33 s. The square
	/// root needs a non-negative argument, which holds only for points within reach at this speed.
	/// </summary>
	private VectorProjections GetStartVelocityProjections(float deltaX, float deltaY, float startSpeed)
	{
		float rootTerm = 1f / (GRAVITY_ACCELERATION * deltaX) * Mathf.Sqrt(Mathf.Pow(startSpeed, 4f) - 19.6f * deltaY * Mathf.Pow(startSpeed, 2f) - Mathf.Pow(GRAVITY_ACCELERATION, 2f) * Mathf.Pow(deltaX, 2f));
		float angleTangent = Mathf.Pow(startSpeed, 2f) / (GRAVITY_ACCELERATION * deltaX) - rootTerm;
		float angle = Mathf.Atan(angleTangent);
		return new VectorProjections(startSpeed, angle);
	}

	private static Vector3 GetPositionDelta(float time, VectorProjections velocityProjections, Vector3 xzUnitVector)
	{
		float x = time * velocityProjections.XZProjection;
		// 4.9 is half of g, giving y = vy·t - g·t²/2.
		float y = time * velocityProjections.YProjection - 4.9f * time * time;
		Vector3 result = x * xzUnitVector;
		result.y = y;
		return result;
	}

	private static Vector3 GetInstantaneousVelocity(float time, VectorProjections velocityProjections, Vector3 xzUnitVector)
	{
		Vector3 verticalVelocity = new Vector3(0f, velocityProjections.YProjection - GRAVITY_ACCELERATION * time);
		Vector3 horizontalVelocity = xzUnitVector * velocityProjections.XZProjection;
		return verticalVelocity + horizontalVelocity;
	}

	/// <summary>
	/// The aim point moves 0.285 units along x toward the stone's side, so the stone lands on the
	/// near edge of the trooper rather than its centre.
	/// </summary>
	private Vector3 GetTargetPoint(Vector3 trooperPosition, float range)
	{
		Vector3 dispersionVector = GetDispersionVector(range);
		Vector3 targetPoint = trooperPosition + dispersionVector;
		if (stoneTransform.position.x > targetPoint.x)
		{
			targetPoint.x += TROOPER_FATNESS;
		}
		else
		{
			targetPoint.x -= TROOPER_FATNESS;
		}
		return targetPoint;
	}

	private static Vector3 GetXZUnitVector(Vector3 displacement)
	{
		Vector3 vector = displacement;
		vector.y = 0f;
		return vector.normalized;
	}

	/// <summary>
	/// The rebound is a random mix of the direction to a point on the x axis and the direction
	/// perpendicular to it and the impact velocity, with the impact velocity subtracted so the
	/// stone bounces back. Its speed is 5 to 10 percent of the impact speed, for example 1.5 to 3
	/// for an impact speed of 30. A zero x velocity makes the division yield infinity or NaN, which
	/// the validity check turns into a zero velocity before physics takes over.
	/// </summary>
	private void StoneRebound(Vector3 stoneVelocity)
	{
		float axisPointX = -1f / stoneVelocity.x * (stoneTransform.position.x * stoneVelocity.x + stoneTransform.position.y * stoneVelocity.y + stoneTransform.position.z * stoneVelocity.z);
		Vector3 towardAxisPoint = new Vector3(axisPointX - stoneTransform.position.x, 0f - stoneTransform.position.y, 0f - stoneTransform.position.z).normalized;
		Vector3 perpendicularDirection = Vector3.Cross(towardAxisPoint, stoneVelocity).normalized;
		Vector3 randomDirection = (UnityEngine.Random.Range(-1f, 1f) * towardAxisPoint + UnityEngine.Random.Range(-1f, 1f) * perpendicularDirection).normalized;
		float reboundSpeed = UnityEngine.Random.Range(stoneVelocity.magnitude * MIN_REBOUND_VELOCITY_FACTOR, stoneVelocity.magnitude * MAX_REBOUND_VELOCITY_FACTOR);
		Vector3 reboundVelocity = (randomDirection - stoneVelocity).normalized * reboundSpeed;
		if (!IsVectorValid(reboundVelocity))
		{
			reboundVelocity = Vector3.zero;
		}
		stoneRigidbody.isKinematic = false;
		stoneRigidbody.useGravity = true;
		stoneRigidbody.velocity = reboundVelocity;
	}

	private static bool IsVectorValid(Vector3 vector)
	{
		bool hasInfinity = float.IsInfinity(vector.x) || float.IsInfinity(vector.y) || float.IsInfinity(vector.z);
		bool hasNaN = float.IsNaN(vector.x) || float.IsNaN(vector.y) || float.IsNaN(vector.z);
		return !hasNaN && !hasInfinity;
	}
}
