namespace Dranera.PocketTroopers.Common.Simulation {
    /// <summary>
    /// Api услуги друга
    /// </summary>
    public class VkFriendSoldierHelpInfo {
        /// <summary>
        /// Both values are fixed here; the private setters leave no way to change them after
        /// construction.
        /// </summary>
        public VkFriendSoldierHelpInfo(long friendInternalId, int soldierId) {
            FriendInternalId = friendInternalId;
            SoldierId = soldierId;
        }

        /// <summary>
        /// Идентификатор друга
        /// </summary>
        public long FriendInternalId { get; private set; }
        /// <summary>
        /// Идентификатор услуги
        /// </summary>
        public int SoldierId { get; private set; }
    }
}
