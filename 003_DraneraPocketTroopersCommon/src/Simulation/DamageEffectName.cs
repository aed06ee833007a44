/*
 * Numbers damage effects from 0 to 24 without gaps. None is 0, so default(DamageEffectName) is
 * None.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public enum DamageEffectName
    {
        None = 0,
        /// <summary>
        /// Burning is 10 in ActionName, so same-named members do not share numbers.
        /// </summary>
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
        AnEyeForAnEye = 17,
        ReflectDamage = 18,
        InstantKarma = 19,
        Disarm = 20,
        RegenerationBan = 21,
        Ricochet = 22,
        Sleep = 23,
        /// <summary>
        /// DiscardSleep is 24 here but 58 in ActionName.
        /// </summary>
        DiscardSleep = 24,
    }
}
