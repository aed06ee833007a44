/*
 * Eight directions: four straight ones (0 to 3) and four diagonal combinations (4 to 7).
 */
namespace Dranera.PocketTroopers.Common
{
    public enum Direction
    {
        Forward = 0,
        Backward = 1,
        Up = 2,
        Down = 3,

        ForwardUp = 4,
        ForwardDown = 5,
        BackwardUp = 6,
        BackwardDown = 7
    }
}
