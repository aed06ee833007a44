/*
 * Describes the user action a tutorial step waits for: the locations it requires, flags for
 * disabling the UI and focusing on a target, and a list of named parameters. HasParameter only
 * checks whether a name is present. GetParameter and the typed getters throw
 * InvalidOperationException when the name is absent, so optional parameters should be checked with
 * HasParameter first. When names repeat, the first entry wins.
 */
using System.Linq;
using System.Collections.ObjectModel;
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TutorialWaitUserAction
    {
        /// <summary>
        /// Creates both collections empty; their setters are private, so tutorial data fills them
        /// by adding entries.
        /// </summary>
        public TutorialWaitUserAction()
        {
            this.RequiredLocations = new Collection<string>();
            this.Parameters = new Collection<TutorialParameter>();
        }

        public TutorialWaitUserActionName Name { get; set; }

        public Collection<string> RequiredLocations { get; private set; }

        public Collection<TutorialParameter> Parameters { get; private set; }

        public bool IsDisableUIRequired { get; set; }

        public bool IsFocusOnTargetRequired { get; set; }

        public bool HasParameter(TutorialParameterName name)
        {
            return this.Parameters.Any(p => p.Name == name);
        }

        public TutorialParameter GetParameter(TutorialParameterName name)
        {
            TutorialParameter parameter = this.Parameters.FirstOrDefault(p => p.Name == name);
            if (parameter == null)
            {
                // The message carries the missing name to help trace incomplete tutorial data.
                throw new InvalidOperationException("Can not found tutorial parameter with name " + name);
            }

            return parameter;
        }

        /// <summary>
        /// Each typed getter goes through GetParameter, so it throws for a missing name in the same
        /// way, then reads one value field of the entry it finds.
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
