/*
 * Counts the uses left of a limited battle action and keeps a separate budget of refills. Consume
 * and Refill throw InvalidOperationException when CanConsume or CanRefill is false, so callers
 * check first. AddOne gives back a single use without spending a refill.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;

    public class BattleConsumableAction
    {
        public BattleConsumableAction(int count, int maxRefillsCount)
        {
            this.MaxCount = count;
            // Starts full: count 3 gives 3 uses before any refill.
            this.CurrentCount = count; 
            this.MaxRefillsCount = maxRefillsCount;
        }

        private BattleConsumableAction()
        {
        }

        public int MaxCount { get; private set; }

        public int CurrentCount { get; private set; }

        public int MaxRefillsCount { get; private set; }

        /// <summary>
        /// Starts at 0 and only Refill raises it; nothing here resets it.
        /// </summary>
        public int CurrentRefillsCount { get; private set; }

        public void Consume()
        {
            if (!this.CanConsume())
            {
                throw new InvalidOperationException("Could not consume battle action");
            }

            this.CurrentCount--;
        }
        
        public void AddOne()
        {
            // Capped at MaxCount: with MaxCount 3 and CurrentCount 3 the call does nothing.
            if (this.CurrentCount < this.MaxCount)
            {
                this.CurrentCount++;
            }
        }

        public bool CanConsume()
        {
            return this.CurrentCount > 0;
        }

        public void Refill()
        {
            if (!this.CanRefill())
            {
                throw new InvalidOperationException("Could not refill battle action");
            }

            // Tops up to MaxCount whatever is left. With MaxRefillsCount 2, two refills succeed
            // and the third throws.
            this.CurrentCount = this.MaxCount;
            this.CurrentRefillsCount++;
        }

        public bool CanRefill()
        {
            return this.CurrentRefillsCount < this.MaxRefillsCount;
        }
    }
}
