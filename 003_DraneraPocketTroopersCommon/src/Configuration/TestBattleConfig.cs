/*
 * Two sides of soldier profiles, attackers and defenders, for a test battle.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class TestBattleConfig
    {
        public IEnumerable<SoldierProfile> Attackers { get; set; }

        public IEnumerable<SoldierProfile> Defenders { get; set; }
    }
}
