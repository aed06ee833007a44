/*
 * Forced ad rules: thresholds for max trooper level, fight count and transaction count named as
 * disabling forced ads, show chances after a won or a lost fight, and a list of country codes
 * created empty in the constructor.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ForcedAdConfig
    {
        #region Constructors

        public ForcedAdConfig()
        {
            CountryCodes = new List<string>();
        }

        #endregion Constructors

        #region Instance members

        public int DisabledAfterMaxTrooperLevel { get; set; }
        public int DisabledAfterFightCount { get; set; }
        public int DisabledAfterTransactionCount { get; set; }
        public int OnFightWinShowChance { get; set; }
        public int OnFightFailShowChance { get; set; }

        public IList<string> CountryCodes { get; private set; }
        #endregion Instance members
    }
}
