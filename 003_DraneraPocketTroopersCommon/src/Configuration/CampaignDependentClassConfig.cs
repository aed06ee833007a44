/*
 * Links a mission id to a list of soldier classes. The class list is created empty and can be
 * filled but not replaced from outside.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class CampaignDependentClassConfig
    {
        public CampaignDependentClassConfig()
        {
            SoldierClasses = new List<SoldierClass>();
        }

        public IList<SoldierClass> SoldierClasses { get; private set; }

        public string MissionId { get; set; }
    }
}
