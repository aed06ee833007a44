/*
 * Ordered list of heal results. Items exposes the live list, while GetItems returns an array copy
 * that later additions do not change. ToString puts the items in braces on a single line.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class HealLog
    {
        public HealLog()
        {
            Items = new List<HealLogItem>();
        }

        public IList<HealLogItem> Items { get; private set; }

        public HealLogItem[] GetItems()
        {
            return Items.ToArray();
        }

        public void AddItem(HealLogItem logItem)
        {
            Items.Add(logItem);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var healLogItem in Items)
            {
                sb.Append("{" + healLogItem + "}");
            }

            return sb.ToString();
        }
    }
}
