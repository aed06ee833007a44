/// <summary>
/// Lists the effect kinds, with None as zero so a default-initialized value means no effect. Values
/// are explicit and skip 15, so casting an arbitrary integer or looping over a numeric range can
/// give a value with no named member.
/// </summary>
public enum EffectType
{
    None = 0,
    Regeneration = 1,
    Burning = 2,
    Deafen = 3,
    Fart = 4,
    Weakness = 5,
    Defenseless = 6,
    Blindness = 7,
    Sadist = 8,
    HeavyGuy = 9,
    KeenEye = 10,
    Teleportation = 11,
    Resistance = 12,
    Shocker = 13,
    Invisibility = 14,
    Reloading = 16,
    LevelUp = 17,
    RegenerationPlus = 18,
    Poison = 19,
    Bleeding = 20,
    Panic = 21,
    HolyFire = 22,
    AfghanSyndrome = 23,
    Provocation = 24,
    AnEyeForAnEye = 25,
    ReflectDamage = 26,
    Disarm = 27,
    InstantKarma = 28,
    Radioactive = 29,
    MoleHoles = 30,
    ProvocationExclamation = 31,
    LegendaryRecruit = 32,
    Ricochet = 33,
    CommonRecruit = 34,
    UncommonRecruit = 35,
    RareRecruit = 36,
    EpicRecruit = 37,
    Sleep = 38,
    DiscardSleep = 39,
}
