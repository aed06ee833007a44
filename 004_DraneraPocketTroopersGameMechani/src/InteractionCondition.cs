/*
 * Enumerates three interaction conditions: And, Then and Else.
 */
namespace Dranera.PocketTroopers.GameMechanics
{
    public enum InteractionCondition
    {
        And,
        Then,
        Else
    }
}
