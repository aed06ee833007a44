/*
 * Bonus to a parameter for allied soldiers: an amount and the soldier classes it affects.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class AllyParameterBonusConfig
    {
        public AllyParameterBonusConfig(int amount, IList<SoldierClass> affectedClasses)
        {
            this.Amount = amount;
            // The given list is stored by reference, so a null argument leaves AffectedClasses
            // null.
            this.AffectedClasses = affectedClasses;
        }

        /// <summary>
        /// Starts with an empty class list and Amount 0.
        /// </summary>
        protected AllyParameterBonusConfig()
        {
            this.AffectedClasses = new List<SoldierClass>();
        }

        public int Amount { get; private set; }

        public IList<SoldierClass> AffectedClasses { get; private set; }
    }
}
