/*
 * Holds a soldier's changeable stats. A new instance starts with attack, defense, accuracy and
 * speed at 1 and health at 100 of 100.
 */
namespace Dranera.PocketTroopers.GameMechanics
{
    public class SoldierParameters
    {
        #region Public properties

        public int Attack { get; set; }
        public int Defense { get; set; }
        public int Accuracy { get; set; }
        public int Speed { get; set; }
        public int Health { get; set; }
        public int MaxHealth { get; set; }

        #endregion

        #region Constructors

        public SoldierParameters()
        {
            Attack = 1;
            Defense = 1;
            Accuracy = 1;
            Speed = 1;
            Health = 100;
            MaxHealth = 100;
        }
        #endregion
    }
}
