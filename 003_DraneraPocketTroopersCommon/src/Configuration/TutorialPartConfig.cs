namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// A series of steps that are treated as a single block.
    /// </summary>
    public class TutorialPartConfig
    {
        /// <summary>
        /// Start and skip conditions are never null by default; they begin as empty conditions with
        /// no parameters.
        /// </summary>
        public TutorialPartConfig()
        {
            this.Steps = new Collection<TutorialStepConfig>();
            this.StartCondition = new TutorialActionCondition();
            this.SkipCondition = new TutorialActionCondition();
            this.IsActive = true;
        }

        /// <summary>
        /// Gets or sets the name of tutorial part.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether the tutorial should be completed if tutorial step <see cref="TutorialStepConfig.Id"/> was completed. 
        /// </summary>
        public bool CanSkip { get; set; }

        /// <summary>
        /// Gets or sets the order in which tutorial parts should be started.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this tutorial part should be active.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets the condition that must be satisfied to start tutorial.
        /// </summary>
        public TutorialActionCondition StartCondition { get; set; }

        /// <summary>
        /// Gets the condition that must be satisfied to skip tutorial.
        /// </summary>
        public TutorialActionCondition SkipCondition { get; set; }

        /// <summary>
        /// Gets the tutorial steps.
        /// </summary>
        public Collection<TutorialStepConfig> Steps { get; private set; }
    }
}
