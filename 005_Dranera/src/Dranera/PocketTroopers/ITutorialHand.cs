/*
 * Declares two show calls that target GameObjects and one Hide call.
 */
using UnityEngine;

namespace Dranera.PocketTroopers
{
    public interface ITutorialHand
    {
        /// <summary>
        /// precalcBounds is a nullable Bounds that defaults to null, so callers may omit it.
        /// </summary>
        void ShowFlashing(GameObject target, Bounds? precalcBounds = null);

        void ShowSwiping(GameObject startPivot, GameObject endPivot);

        void Hide();
    }
}
