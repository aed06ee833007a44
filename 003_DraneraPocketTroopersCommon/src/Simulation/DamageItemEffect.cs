/*
 * Names integer codes 0 through 20 for item damage effects, with None at zero, so a
 * default-initialized value means no effect.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
	public enum DamageItemEffect
	{
		None = 0,
		Burning = 1,
		Deafen = 2,
		Weakness = 3,
		Defenseless = 4,
		Blindness = 5,
		Slowdown = 6,
		Resistance = 7,
		HolyFire = 8,
		Poison = 9,
		Panic = 10,
		Bleeding = 11,
		Toxic = 12,
		ArmorPiercing = 13,
		AttackerIsSadist = 14,
		AttackerHasAfghanSyndrome = 15,
		Invisible = 16,
		AccuracyParameter = 17,
		AttackParameter = 18,
		DefenseParameter = 19,
		/// <summary>
		/// Codes run contiguously; adding a member at 21 leaves every existing numeric code
		/// unchanged.
		/// </summary>
		Stiffness = 20,
	}
}
