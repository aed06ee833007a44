/*
 * Points the tutorial hand at the reanimation mode and waits until that mode finishes. StartWait
 * looks up the ReanimationMode component on the object tagged ReanimationMode. If the component is
 * missing or inactive, the wait is interrupted. Otherwise the hand flashes over one randomly
 * chosen highlight, and the step completes when the mode raises Completed. OnFinish removes that
 * subscription and hides the hand.
 */
using UnityEngine;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common.Utils;

namespace Tutorial
{
    /// <summary>
    /// Provides dead soldiers resurrection waiting functionality.
    /// </summary>
    public sealed class WaitBattleSoldierResurrection : WaitUserAction
    {
        private readonly ITutorialHand hand;
        private readonly GameObjectTagName tag;
        private ReanimationMode controller;

        public WaitBattleSoldierResurrection(MonoBehaviour contextBehaviour, ITutorialHand hand)
            : base(contextBehaviour)
        {
            AssertUtils.NotNull(hand, "Tutorial hand");
            tag = GameObjectTagName.ReanimationMode;
            this.hand = hand;
        }

        /// <summary>
        /// Starts the <see cref="WaitBattleSoldierResurrection"/>.
        /// </summary>
        public override void StartWait()
        {
            base.StartWait();
            controller = GetModeController();
            if (controller == null || !controller.IsActive)
            {
                // Without an active reanimation mode there is nothing to point at, so the wait is
                // interrupted rather than completed.
                Interrupt();
                return;
            }

            var highlights = controller.Highlights;
            var randomHighlight = ArraysCombinatorics.Random(highlights);
            hand.ShowFlashing(randomHighlight.gameObject);
            controller.Completed += Controller_Completed;
        }

        /// <summary>
        /// Called when tutorial should be finished.
        /// </summary>
        protected override void OnFinish()
        {
            // Unsubscribing stops a later Completed from calling Complete on this finished step.
            controller.Completed -= Controller_Completed;
            hand.Hide();
        }

        private ReanimationMode GetModeController()
        {
            var gameObject = GameObjectTag.GetObject(tag);
            return gameObject.GetComponent<ReanimationMode>();
        }

        private void Controller_Completed()
        {
            Complete();
        }
    }
}
