#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for condition to init mission.
    /// </summary>
    public class InitMissionConditionDTO
    {
        /// <summary>
        /// Gets or sets the required army soldier classes.
        /// </summary>
        public IEnumerable<SoldierClass> RequiredClasses { get; set; }

        /// <summary>
        /// Gets or sets the forbidden army soldier classes.
        /// </summary>
        public IEnumerable<SoldierClass> ForbiddenClasses { get; set; }
    }
}
