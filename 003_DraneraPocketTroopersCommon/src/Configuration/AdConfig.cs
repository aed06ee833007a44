/*
 * Holds advertising settings: a daily cap on ad tickets, an ad price, tickets per battle, a list
 * of per-reward configs and forced-ad settings. The reward list is created empty in the
 * constructor.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class AdConfig
    {
        #region Constructors

        public AdConfig()
        {
            AdRewardsConfig = new List<AdRewardConfig>();
        }

        #endregion Constructors

        #region Instance members

        public int AdTicketsDayLimit { get; set; }
        public int AdPrice { get; set; }
        public int AdTicketsForBattle { get; set; }

        public IList<AdRewardConfig> AdRewardsConfig { get; private set; }

        /// <summary>
        /// The constructor does not set this, so it stays null until the private setter assigns it.
        /// </summary>
        public ForcedAdConfig ForcedAdConfig { get; private set; }

        #endregion Instance members
    }
}
