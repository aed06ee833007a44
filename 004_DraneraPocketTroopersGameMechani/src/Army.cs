/*
 * Holds the soldiers of one camp together with the army's game rating and money earned. Soldiers
 * enter only through AddSoldier, which checks the camp and links the soldier back to this army.
 * The read properties return filtered copies, and IsDead and ExperienceKills are computed over all
 * soldiers each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics
{
    public class Army
    {
        #region Fields

        private readonly IList<Soldier> soldiers = new List<Soldier>();

        #endregion

        #region Constructor
        
        public Army(Camp camp, int gameRating)
        {
            Camp = camp;
            GameRating = gameRating;
            MoneyEarned = Money.Zero;
        }
        #endregion

        #region Public properties

        public Money MoneyEarned { get; set; }
        public int ExperienceKills
        {
            // Sums kills over every soldier, dead or alive, on the arena or not.
            get { return Soldiers.Sum(item => item.ExperienceKills); }
        }
        public IList<Soldier> Soldiers
        {
            // Returns a new list on each call, so adding to or removing from it leaves the army
            // unchanged.
            get { return soldiers.ToList(); }
        }

        public IList<Soldier> AliveSoldiersOnArena
        {
            get
            {
                // Only soldiers that are alive and placed on the arena count here.
                return soldiers.Where(soldier => !soldier.IsDead && soldier.HasPosition).ToList();
            }
        }

        public IList<Soldier> DeadSoldiersOnArena
        {
            get
            {
                return soldiers.Where(soldier => soldier.IsDead && soldier.HasPosition).ToList();
            }
        }

        public bool IsEmpty
        {
            get { return soldiers.Count == 0; }
        }

        public bool IsDead
        {
            // All is true on an empty list, so an army with no soldiers reports as dead.
            get { return Soldiers.All(soldier => soldier.IsDead); }
        }

        public Camp Camp { get; private set; }
        public int GameRating { get; private set; }
        
        #endregion

        #region Public methods


        public void AddSoldier(Soldier soldier)
        {
            AssertUtils.NotNull(soldier, "soldier");

            // The soldier's camp comes from its Id and must equal the army's camp.
            if (soldier.Id.Camp != Camp)
            {
                throw new InvalidOperationException("Can't add soldier. Soldier camp is different from the army camp.");
            }

            // The back-reference is set before the soldier is stored; adding the same soldier
            // twice stores it twice.
            soldier.Army = this;
            soldiers.Add(soldier);
        }

        public bool Contains(Soldier soldier)
        {
            AssertUtils.NotNull(soldier, "soldier");

            return soldiers.Contains(soldier);
        }

        #endregion
    }
}
