/*
 * Immutable pair of a healed soldier's identity and the amount healed. The private constructor
 * leaves SoldierId null and Amount 0.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    public class HealLogItem
    {
        public HealLogItem(SoldierIdentity soldierId, int amount)
        {
            SoldierId = soldierId;
            Amount = amount;
        }

        private HealLogItem()
        {
        }

        public SoldierIdentity SoldierId { get; private set; }

        public int Amount { get; private set; }

        public override string ToString()
        {
            return string.Format("SoldierId:{0}, Amount:{1}", SoldierId, Amount);
        }
    }
}
