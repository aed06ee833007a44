/*
 * Shows the timer of a TimerDrawInfo. Show stores it and writes the label at once, then Update
 * rewrites the label each frame until UpdateLabel finds no time left.
 */
using System;
using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// Writes a timer's remaining time into a label every frame, and raises CountdownFinished
    /// once when the time is up.
    /// </summary>
    public class UITimerView : MonoBehaviour
    {
        [SerializeField]
        private UILabel label;

        private TimerDrawInfo drawInfo;
        private bool isCountdownFinished;

        public event Action CountdownFinished;

        public void SetLabelToDisplay(UILabel labelToDisplay)
        {
            label = labelToDisplay;
        }

        public void Show(TimerDrawInfo info)
        {
            drawInfo = info;
            // Clearing the flag lets a reused view count down a new timer and raise its event
            // again.
            isCountdownFinished = false;
            UpdateLabel();
        }

        /// <summary>
        /// The null check keeps UpdateLabel from running before the first Show.
        /// </summary>
        private void Update()
        {
            if (drawInfo != null && !isCountdownFinished)
            {
                UpdateLabel();
            }
        }

        private void UpdateLabel()
        {
            TimeSpan timeRemaining = drawInfo.Timer.TimeRemaining;
            label.text = timeRemaining.ToShortString();

            // Zero counts as finished. The flag is set before the event is raised, so Update stops
            // calling here and the event cannot fire twice for one Show.
            if (timeRemaining <= TimeSpan.Zero)
            {
                isCountdownFinished = true;
                var handler = CountdownFinished;
                if (handler != null)
                {
                    handler();
                }
            }
        }
    }
}
