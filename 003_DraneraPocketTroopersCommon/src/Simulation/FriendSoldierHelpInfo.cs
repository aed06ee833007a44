/*
 * Immutable record of a friend lending a soldier: the friend's id on five account services plus
 * the lent soldier's numeric id. Nothing here checks the ids, so any may be null.
 * friendGameCenterId is the third parameter, although its property is declared after
 * FriendGoogleId.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public class FriendSoldierHelpInfo
    {
        public FriendSoldierHelpInfo(string friendFacebookId, string friendVkId, string friendGameCenterId, string friendGoogleId, string friendAmazonId, int soldierId)
        {
            this.FriendFacebookId = friendFacebookId;
            this.FriendVkId = friendVkId;
            this.FriendGoogleId = friendGoogleId;
            this.FriendGameCenterId = friendGameCenterId;
            this.FriendAmazonId = friendAmazonId;
            this.SoldierId = soldierId;
        }

        public string FriendFacebookId { get; private set; }

        public string FriendVkId { get; private set; }

        public string FriendGoogleId { get; private set; }
        
        public string FriendGameCenterId { get; private set; }

        public string FriendAmazonId { get; private set; }
        
        /// <summary>
        /// A plain int, not a SoldierIdentity, so it carries no camp.
        /// </summary>
        public int SoldierId { get; private set; }
    }
}
