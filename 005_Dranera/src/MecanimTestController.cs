/*
 * Drives a scene's animation library from two GUI buttons to try attack animations. Awake takes
 * the first MecanimAnimLibrary found in the scene and the weapon launcher on the same object,
 * which may be absent. Each button sets up the launcher with the inspector target and weapon,
 * marking the shot as successful, before it starts the animation.
 */
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

public class MecanimTestController : MonoBehaviour
{
	public Transform target;

	public WeaponName weaponName;

	private MecanimAnimLibrary animLibrary;

	private BaseWeaponLauncher weaponLauncher;

	protected void Awake()
	{
		animLibrary = (MecanimAnimLibrary)UnityEngine.Object.FindObjectOfType(typeof(MecanimAnimLibrary));
		weaponLauncher = animLibrary.GetComponent<BaseWeaponLauncher>();
	}

	protected void Start()
	{
		animLibrary.StartSteady();
	}

	protected void OnGUI()
	{
		if (GUILayout.Button("Attack"))
		{
			if (weaponLauncher != null)
			{
				weaponLauncher.Initialize(target, weaponName, true);
			}
			animLibrary.Attack();
		}
		if (GUILayout.Button("FatalAttack"))
		{
			if (weaponLauncher != null)
			{
				weaponLauncher.Initialize(target, weaponName, true);
			}
			animLibrary.FatalAttack();
		}
	}
}
