using System;

namespace Tutorial
{
    /// <summary>
    /// Provides step functionality for performing some predefined
    /// operations.
    /// </summary>
    public class FunctionStep : Step
    {
        public FunctionStep(Action function)
        {
            Function = function;
        }

        public FunctionStep() : this(null)
        {
        }

        /// <summary>
        /// Gets or sets function for performing.
        /// </summary>
        public Action Function { get; set; }

        /// <summary>
        /// Starts the <see cref="FunctionStep"/>.
        /// </summary>
        public override void Start()
        {
            // A null function still lets the step start and finish as a plain step.
            if (Function != null)
            {
                Function();
            }

            // The function runs before base.Start, so its effects are in place before the step
            // reports that it has started.
            base.Start();
        }
    }
}
