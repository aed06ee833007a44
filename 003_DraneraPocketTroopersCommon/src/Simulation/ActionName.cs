/*
 * Numbers the kinds of action in a battle. Every member after Move has an explicit number, so
 * values stay fixed when members are moved around. Some numbers are left unassigned, and casting
 * one of them gives a value that Enum.IsDefined rejects.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represents possible trooper actions in the battle.
    /// </summary>
    public enum ActionName
    {
        Move = 0,

        //Attack
        BareHandsAttack = 1,
        WeaponAttack = 2,
        WeaponReload = 3,
        WeaponChange = 4,
        WeaponHide = 5,
        WeaponReveal = 6, //Never used

        //Passive Skills
        Regeneration = 7,
        Rich = 8,
        ParameterBonus = 9,

        //Resistance Skills
        Burning = 10,

        //Other
        GrenadeAttack = 11,
        RestoreParameter = 12, // Never used
        DiscardBurning = 13,
        DiscardDeafen = 14,
        Disarm = 15,

        /// <summary>
        /// Names that also appear in DamageEffectName carry different numbers there. Poison is 16
        /// here and 9 there, so a numeric cast between the two enums does not match names.
        /// </summary>
        Poison = 16,
        Bleeding = 17,
        GasAttack = 18,
        Resistance = 19,
        InstantKarmaResistance = 20,
        DiscardInstantKarmaResistance = 21,

        /// <summary>
        /// 22 is skipped: InstantKarmaResistance's discard ends at 21 and Invisible resumes at 23.
        /// </summary>
        Invisible = 23,
        DiscardInvisibility = 24,
        AirStrike = 25,

        /// <summary>
        /// 26 to 28 are unassigned, and 30 is skipped before Heal at 31.
        /// </summary>
        Teleportation = 29,

        //Consumables
        Heal = 31,
        MassHeal = 32,
        Resurrection = 33,
        Sadist = 34,
        AfghanSyndrome = 35,
        HolyFire = 36,
        DiscardHolyFire = 37,
        SoldierEffect = 38,
        Provocation = 39,
        DiscardProvocation = 40,
        AnEyeForAnEye = 41,
        DiscardAnEyeForAnEye = 42,
        ReflectDamage = 43,
        DiscardBleeding = 44,

        /// <summary>
        /// 45 to 49 are unassigned.
        /// </summary>
        ExperienceChanged = 50, //Obsolete

        DervishDance = 51,
        UnderBarrelHookAttack = 52,
        UnderBarrelGrenadeAttack = 53,
        DiscardRegenerationBan = 54,
        MoleHoles = 55,
        AllyParameterBonus = 56,
        Motorcycle = 57,
        DiscardSleep = 58,

        AdditionalAmmo = 59,
        Approach = 60,
        Bag = 61,
        Chain = 62,
        DeafenEffect = 63,
        DiscardHollywoodBullets = 64,
        Evasion = 65,
        ImprovingCritChance = 66,
        ImprovingCritDuration = 67,
        Overwatch = 68,
        ParameterRedistribution = 69,
        Pass = 70,
        RecklessAim = 71,
        Reposition = 72,
        SecondAttackAppearanceInSteps = 73,
        SecondaryAttack = 74,
        Sprint = 75,
        Stiffness = 76,
        FatalAttack = 77,
        /// <summary>
        /// 78 to 99 are unassigned.
        /// </summary>
        Victory = 100, // Serverside
        StartRound = 101,      // Serverside
        /// <summary>
        /// None is 1000, not 0, so default(ActionName) is Move rather than None.
        /// </summary>
        None = 1000,
    }
}
