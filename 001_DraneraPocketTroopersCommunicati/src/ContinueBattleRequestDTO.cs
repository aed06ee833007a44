#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for request to prepare the battle when actual army state is unavailable.
    /// </summary>
    public class ContinueBattleRequestDTO
    {
        /// <summary>
        /// Gets or sets the default targets for enemy army initial formation.
        /// </summary>
        public IEnumerable<KeyValuePair<int, int>> DefaultTargets { get; set; }
    }
}
