/*
 * Collects the per-target damage results of one attack, each tagged with a target identity and a
 * shot index. ShotsCount is fixed at construction, while HitsCount and IsRicochet are set by the
 * caller. Items keep their insertion order and can be queried by shot.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class DamageLog
    {
        /// <summary>
        /// Backing list. Items exposes it as IEnumerable, and its private setter casts any assigned
        /// sequence to IList.
        /// </summary>
        private IList<DamageLogItem> items = new List<DamageLogItem>();

        public DamageLog(int shotsCount)
        {
            ShotsCount = shotsCount;
        }

        private DamageLog()
        {
        }

        public int ShotsCount { get; private set; }

        public int HitsCount { get; set; }

        public bool IsRicochet { get; set; }

        public IEnumerable<DamageLogItem> Items
        {
            get { return items; }
            private set { items = (IList<DamageLogItem>)value; }
        }
        
        public void AddItem(DamageLogItem logItem)
        {
            items.Add(logItem);
        }

        public void AddItems(IEnumerable<DamageLogItem> logItems)
        {
            foreach (var logItem in logItems)
            {
                AddItem(logItem);
            }
        }

        public DamageLogItem GetItem(SoldierIdentity soldierId, int shotIndex)
        {
            // Uses SoldierIdentity's overloaded ==, so identities match by Id and Camp rather than
            // by reference; returns the first match or null.
            return Items.FirstOrDefault(item => item.SoldierId == soldierId && item.ShotIndex == shotIndex);
        }

        public IEnumerable<DamageLogItem> GetItems(int shotIndex)
        {
            // Deferred query that rereads the list on each enumeration, so items added later show
            // up in it.
            return Items.Where(item => item.ShotIndex == shotIndex);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            // Prints the counts on one line, then each item in braces on its own line; IsRicochet
            // is not printed.
            sb.Append(string.Format("ShotsCount: {0}; ", ShotsCount));
            sb.Append(string.Format("HitsCount: {0}; ", HitsCount));
            sb.AppendLine();
            foreach (var damageLogItem in Items)
            {
                sb.AppendLine("{" + damageLogItem + "}");
            }

            return sb.ToString();
        }
    }
}
