/*
 * Holds the damage dealt to one soldier as a soldier identity and an amount, both set only by the
 * constructor, plus a list of such impacts that prints its contents on one line.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Represent an amount of damage did to soldier.
    /// </summary>
    public class Impact
    {
        public Impact(SoldierIdentity soldierId, int amount)
        {
            this.SoldierId = soldierId;
            this.Amount = amount;
        }

        public SoldierIdentity SoldierId { get; private set; }

        public int Amount { get; private set; }
        
        public override string ToString()
        {
            return string.Format("{0} : {1}", SoldierId, Amount);
        }
    }

    public class ImpactCollection : List<Impact>
    {
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("[");
            foreach (var item in this)
            {
                // Each entry, including the last, is followed by "; ", so two impacts print as "[x
                // : 5; y : 3; ]", where x and y are the identities' own text, and an empty
                // collection prints "[]".
                sb.Append(item + "; ");
            }

            sb.Append("]");
            return sb.ToString();
        }
    }
}
