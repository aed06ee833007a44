/*
 * Sets the number of friend soldiers for one battle type, as a BattleType and Count pair.
 */
#region


#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class FriendsSoldiersHelpCountConfig
    {
        #region Instance members

        public BattleType BattleType { get; set; }
        public int Count { get; set; }

        #endregion Instance members
    }
}
