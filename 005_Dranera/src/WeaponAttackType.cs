/// <summary>
/// Which of a weapon's two attacks hit: its main fire or its secondary one (for example a grenade
/// thrown instead of a shot). Hit and miss effects are chosen by it.
/// </summary>
public enum WeaponAttackType
{
    Primary,
    Secondary
}
