/*
 * Names the soldier base stats, numbered 2 to 6, so a default of 0 matches no member.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum BaseParameter
    {
        Attack = 2,
        Defense = 3,
        Accuracy = 4,
        HealthPoints = 5,
        Speed = 6,
    }
}
