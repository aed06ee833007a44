/*
 * Kinds of secondary effect; None is 0, and no member has value 1.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public enum SecondEffectType
    {
        None,
        Burning = 2,
        ChangeParameter = 3,
        Deafen = 4,
        Stiffness = 5,
        FatalShot = 6,
        Poison = 7,
    }
}
