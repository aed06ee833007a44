namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// A condition which is required to start tutorial part or skip it.
    /// </summary>
    public class TutorialActionCondition
    {
        public TutorialActionCondition()
        {
            this.Parameters = new Collection<TutorialParameter>();
            this.InnerConditions = new Collection<TutorialActionCondition>();
        }

        /// <summary>
        /// Gets or sets the name of a condition.
        /// </summary>
        public TutorialConditionName Name { get; set; }

        /// <summary>
        /// Gets the inner conditions which are used to create group conditions.
        /// </summary>
        public Collection<TutorialActionCondition> InnerConditions { get; private set; }

        /// <summary>
        /// Gets the condition parameters.
        /// </summary>
        public Collection<TutorialParameter> Parameters { get; private set; }

        /// <summary>
        /// Use this before the typed getters, which throw when the parameter is missing.
        /// </summary>
        public bool HasParameter(TutorialParameterName name)
        {
            return this.Parameters.Any(p => p.Name == name);
        }

        /// <summary>
        /// Returns the first parameter with the name; an absent one throws
        /// InvalidOperationException.
        /// </summary>
        public TutorialParameter GetParameter(TutorialParameterName name)
        {
            var parameter = this.Parameters.FirstOrDefault(p => p.Name == name);

            if (parameter == null)
            {
                throw new InvalidOperationException("Can not found tutorial parameter with name " + name);
            }

            return parameter;
        }

        /// <summary>
        /// The typed getters return the stored field as it is; the value is not converted from
        /// another type.
        /// </summary>
        public bool GetBooleanParameter(TutorialParameterName name)
        {
            return this.GetParameter(name).ValueBoolean;
        }

        public string GetStringParameter(TutorialParameterName name)
        {
            return this.GetParameter(name).ValueString;
        }

        public int GetIntegerParameter(TutorialParameterName name)
        {
            return this.GetParameter(name).ValueInteger;
        }
    }
}
