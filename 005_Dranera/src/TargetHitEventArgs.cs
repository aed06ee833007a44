using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Carries the target transform, the weapon used, and whether the shot missed.
/// </summary>
public class TargetHitEventArgs
{
	public Transform Position
	{
		get;
		private set;
	}

	public WeaponName Weapon
	{
		get;
		private set;
	}

	public bool Miss
	{
		get;
		private set;
	}

	public TargetHitEventArgs(Transform position, WeaponName weapon, bool miss)
	{
		Weapon = weapon;
		Position = position;
		Miss = miss;
	}
}
