#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents information about a daily boss opponent.
    /// </summary>
    public class DailyBossOpponentDTO
    {
        /// <summary>
        /// Gets or sets the bosses identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the daily boss activity timer.
        /// </summary>
        public QuickTimer ActivityTimer { get; set; }

        /// <summary>
        /// Gets or sets the daily boss visibility timer.
        /// </summary>
        public QuickTimer VisibilityTimer { get; set; }

        /// <summary>
        /// Gets or sets the active stage attempts.
        /// </summary>
        public int ActiveStageAttempts { get; set; }

        /// <summary>
        /// Gets or sets the index of the active stage.
        /// </summary>
        public int ActiveStageIndex { get; set; }

        /// <summary>
        /// Gets or sets the active stage health.
        /// </summary>
        public int ActiveStageHealth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this boss is completed.
        /// </summary>
        public bool IsCompleted { get; set; }
    }
}
