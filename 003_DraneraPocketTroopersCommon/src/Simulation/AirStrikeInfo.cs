namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Describes an air strike aimed at one soldier, with its damage and area.
    /// </summary>
    public class AirStrikeInfo
    {
        public AirStrikeInfo(SoldierIdentity target, int damage, int damageArea)
        {
            this.Target = target;
            this.Damage = damage;
            this.DamageArea = damageArea;
        }

        /// <summary>
        /// The target of air strike 
        /// </summary>
        public SoldierIdentity Target { get; private set; }
        
        /// <summary>
        /// Damage enemies get from the air strike 
        /// </summary>
        public int Damage { get; private set; }

        /// <summary>
        /// Area of damage 
        /// </summary>
        public int DamageArea { get; private set; }
    }
}
