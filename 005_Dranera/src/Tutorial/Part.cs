/*
 * A tutorial part runs an ordered list of steps one at a time. It raises Finished when the last
 * step finishes, when a step reports it cannot finish, or when Complete is called. Start resets
 * the index and begins the first step, and each step's Finished event advances to the next one.
 * Handlers are detached before moving on, so a step's later events no longer reach the part. Parts
 * order by Priority through CompareTo.
 */
using Dranera.PocketTroopers.Common.Configuration;
using System;
using System.Collections.Generic;

namespace Tutorial
{
    public sealed class Part : IComparable<Part>
    {
        /// <summary>
        /// The steps are copied into a new list at construction, so later changes to the source
        /// sequence do not affect the part.
        /// </summary>
        private readonly List<Step> stepsQueue;
        /// <summary>
        /// Start sets this to -1 so that the first increment in HandleNextStep lands on index 0.
        /// </summary>
        private int currentStepIndex;
        private Step currentStep;
        private bool isForceFinished;

        public Part(IEnumerable<Step> steps, bool isCompleted = false)
        {
            IsCompleted = isCompleted;
            stepsQueue = new List<Step>(steps);
        }

        /// <summary>
        /// A config that is not active marks the part completed from the outset, so PartsManager
        /// never offers it.
        /// </summary>
        public Part(IEnumerable<Step> steps, TutorialPartConfig cfg) : this(steps, !cfg.IsActive)
        {
            Name = cfg.Name;
            CanSkip = cfg.CanSkip;
            Priority = cfg.Priority;
        }

        public event Action Finished = delegate { };

        public bool CanStart
        {
            get
            {
                // Throws if StartCondition was never assigned. The same holds for SkipCondition
                // below.
                return StartCondition.Check();
            }
        }

        public bool IsShouldBeSkipped
        {
            get
            {
                return SkipCondition.Check();
            }
        }

        public bool IsCompleted { get; private set; }

        public bool CanSkip { get; private set; }

        public string Name { get; set; }

        public int Priority { get; set; }

        public Condition StartCondition { get; set; }

        public Condition SkipCondition { get; set; }

        public void Start()
        {
            Logger.Log(string.Format("Start tutorial Part \"{0}\"", Name), LogTag.TUTORIAL);
            currentStepIndex = -1;
            HandleNextStep();
        }

        public void Complete()
        {
            // currentStep is null until the first step begins, so calling Complete before Start
            // only marks the part done.
            if (currentStep != null)
            {
                // Handlers are removed first, so the Finished event that Finish raises does not
                // advance to another step.
                RemoveStepEventHandlers(currentStep);
                currentStep.Finish();
            }

            IsCompleted = true;
            OnFinished();
        }

        public int CompareTo(Part other)
        {
            // Sorts ascending by Priority; PartsManager reverses the sorted list so that higher
            // values come first.
            return Priority.CompareTo(other.Priority);
        }

        private void HandleNextStep()
        {
            currentStepIndex++;

            // An empty list falls straight to the else branch: the index becomes 0, 0 < 0 is
            // false, and the part completes during Start.
            if (currentStepIndex < stepsQueue.Count)
            {
                currentStep = stepsQueue[currentStepIndex];
                StartStep(currentStep);
            }
            else
            {
                IsCompleted = true;
                OnFinished();
            }
        }

        private void StartStep(Step step)
        {
            AddStepEventHandlers(step);
            step.Start();
        }

        private void AddStepEventHandlers(Step step)
        {
            step.Finished += Step_Finished;
            step.ImpossibleToFinish += Step_ImpossibleToFinish;
        }

        private void RemoveStepEventHandlers(Step step)
        {
            step.Finished -= Step_Finished;
            step.ImpossibleToFinish -= Step_ImpossibleToFinish;
        }

        private void Step_Finished()
        {
            RemoveStepEventHandlers(currentStep);
            HandleNextStep();
        }

        private void Step_ImpossibleToFinish()
        {
            // Only skippable parts count as completed when a step fails. Other parts finish
            // uncompleted, so the manager can pick them again later.
            if (CanSkip)
            {
                IsCompleted = true;
            }

            RemoveStepEventHandlers(currentStep);
            OnFinished();
        }

        private void OnFinished()
        {
            Logger.Log(string.Format("FINISH PART {0}", Name), LogTag.TUTORIAL);

            Finished();
        }
    }
}
