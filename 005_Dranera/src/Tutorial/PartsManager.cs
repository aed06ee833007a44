/*
 * Keeps tutorial parts ordered from highest to lowest Priority and tracks one current part.
 * Callers choose a part with GetPartToStart or GetPartToSkip, which return the first uncompleted
 * part whose start or skip condition holds. They then pass it to StartPart or SkipPart. When the
 * current part raises Finished, the manager unsubscribes and reports the name through
 * PartCompleted only if the part ended completed. It then becomes idle.
 */
using System;
using System.Collections.Generic;

namespace Tutorial
{
    public sealed class PartsManager
    {
        private Part currentPart;

        public PartsManager(IEnumerable<Part> parts)
        {
            var partsList = new List<Part>(parts);
            // Sort followed by Reverse gives descending Priority: 1, 5, 3 becomes 5, 3, 1.
            // List.Sort is not stable, so parts with equal Priority have no guaranteed order.
            partsList.Sort();
            partsList.Reverse();
            Parts = partsList;
        }

        public event Action<string> PartCompleted = delegate { };

        public bool IsTutorialIdle
        {
            get
            {
                return currentPart == null;
            }
        }

        public IEnumerable<Part> Parts { get; private set; }

        public bool IsTutorialCompleted
        {
            get
            {
                // Returns true when there are no parts at all.
                foreach (var part in Parts)
                {
                    if (!part.IsCompleted)
                        return false;
                }

                return true;
            }
        }

        public Part GetPartToStart()
        {
            return GetFirstNotCompletedPart(part => part.CanStart);
        }

        public Part GetPartToSkip()
        {
            return GetFirstNotCompletedPart(part => part.IsShouldBeSkipped);
        }

        public void StartPart(Part part)
        {
            currentPart = part;
            // The handler is subscribed before Start because a part with no steps finishes inside
            // Start itself. Subscribing later would miss that event and leave currentPart set.
            currentPart.Finished += CurrentPart_Finished;
            currentPart.Start();
        }

        public void SkipPart(Part part)
        {
            Logger.LogWarning(string.Format("Skip tutorial part {0}.", part.Name), LogTag.TUTORIAL);
            // Complete raises Finished and marks the part completed. If this is the current part,
            // CurrentPart_Finished then clears it and reports its name.
            part.Complete();
        }

        public void SkipCurrentPart()
        {
            if (currentPart != null)
            {
                SkipPart(currentPart);
            }
        }

        private Part GetFirstNotCompletedPart(Predicate<Part> condition = null)
        {
            foreach (var part in Parts)
            {
                bool stateRight = !part.IsCompleted;
                // A null predicate accepts every uncompleted part.
                bool conditionRight = (condition == null) || condition(part);

                if (stateRight && conditionRight)
                {
                    return part;
                }
            }

            return null;
        }

        private void CurrentPart_Finished()
        {
            currentPart.Finished -= CurrentPart_Finished;

            if (currentPart.IsCompleted)
            {
                OnPartCompleted(currentPart.Name);
            }

            // Clearing this makes IsTutorialIdle true again, whether the part completed or ended
            // on an impossible step.
            currentPart = null;
        }

        private void OnPartCompleted(string name)
        {
            PartCompleted(name);
        }
    }
}
