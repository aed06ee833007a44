/*
 * Ad reward availability rules: an hourly limit, a daily limit, a paying flag and a list of
 * country strings. The list starts empty and its setter is private, so callers fill it rather than
 * replace it.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class AdRewardAvailabilityConfig
    {
        #region Constructors and Destructors

        public AdRewardAvailabilityConfig()
        {
            Countries = new List<string>();
        }

        #endregion

        #region Instance members

        public int HourLimit { get; set; }
        public int DayLimit { get; set; }
        public bool IsPaying { get; set; }

        public IList<string> Countries { get; private set; }

        #endregion Instance members
    }
}
