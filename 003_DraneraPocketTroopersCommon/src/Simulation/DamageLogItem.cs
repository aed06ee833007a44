/*
 * Describes the damage one hit does to one soldier: the amount, the mortal, fatal, critical and
 * disarm flags, a throw-to position, health gained by the attacker and a list of effect logs. The
 * constructor sets SoldierId and TargetSoldierId to the same identity, and only TargetSoldierId
 * can change later. DamageLog groups these items by ShotIndex.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System.Collections.Generic;
    using System.Text;

    public class DamageLogItem
    {
        /// <summary>
        /// Effects stay in the order they are added; ToString joins them with "; ".
        /// </summary>
        private IList<DamageEffectLog> damageEffects = new List<DamageEffectLog>();

        public DamageLogItem(SoldierIdentity soldierId, int amount, bool isMortal)
        {
            SoldierId = soldierId;
            TargetSoldierId = soldierId;
            Amount = amount;
            IsMortal = isMortal;
        }

        private DamageLogItem()
        {
        }

        public SoldierIdentity SoldierId { get; private set; }

        /// <summary>
        /// Starts equal to SoldierId. The public setter lets a caller point it at another soldier
        /// while SoldierId stays fixed.
        /// </summary>
        public SoldierIdentity TargetSoldierId { get; set; }

        public int Amount { get; set; }

        public bool IsMortal { get; set; }

        public IEnumerable<DamageEffectLog> DamageEffects 
        {
            get { return damageEffects; }
            private set { damageEffects = (IList<DamageEffectLog>)value; }
        }

        public bool IsFatal { get; set; }

        public bool IsCritical { get; set; }

        /// <summary>
        /// Defaults to 0. DamageLog.GetItem and GetItems filter on it, so it must be set before
        /// those lookups.
        /// </summary>
        public int ShotIndex { get; set; }

        public DamageItemEffect Effect { get; set; }

        /// <summary>
        /// The health the attacker gains from this hit.
        /// </summary>
        public int AttackerAddHealthAmount { get; set; }

        public bool IsDisarm { get; set; }

        public Position ThrowToPosition { get; set; }

        public void AddDamageItemEffect(DamageEffectLog effect)
        {
            damageEffects.Add(effect);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var effect in damageEffects)
            {
                sb.Append(effect + "; ");
            }

            // Nine arguments are passed as one object array. Effect, IsDisarm and
            // AttackerAddHealthAmount are not printed.
            return string.Format(
                "SoldierId:{0}, TargetSoldierId:{1}, Amount:{2}, Effects:{3}, IsMortal:{4}, IsFatal:{5}, IsCritical:{6}, ThrowTo:{7}, ShotIndex:{8}", 
                new object[] { SoldierId, TargetSoldierId, Amount, sb, IsMortal, IsFatal, IsCritical, ThrowToPosition, ShotIndex });
        }
    }
}
