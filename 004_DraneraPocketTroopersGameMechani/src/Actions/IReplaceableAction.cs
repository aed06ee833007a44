/*
 * Declares a contract for actions that can be swapped for another replaceable action.
 */
namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public interface IReplaceableAction
    {
        void ReplaceWith(IReplaceableAction action);
    }
}
