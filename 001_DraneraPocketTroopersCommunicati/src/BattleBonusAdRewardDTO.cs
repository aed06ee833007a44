#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for battle bonus reward after an AD watching.
    /// </summary>
    public class BattleBonusAdRewardDTO : AdRewardDTO
    {
        /// <summary>
        /// Gets or sets the bonus reward.
        /// </summary>
        public PlayerReward BonusReward { get; set; }
    }
}
