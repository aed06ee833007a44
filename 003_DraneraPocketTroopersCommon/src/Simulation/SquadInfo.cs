namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dranera.PocketTroopers.Common.Utils;

    /// <summary>
    /// Class that incapsulates the data about a squad within a battle block.
    /// </summary>
    public class SquadInfo
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SquadInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="camp">The camp.</param>
        /// <param name="gameRating">The game rating.</param>
        /// <param name="pveLevel">The pve level.</param>
        public SquadInfo(string name, Camp camp, int gameRating, int pveLevel)
            : this(name, camp, gameRating, pveLevel, new BattleConsumableActionsData())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SquadInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="camp">The camp.</param>
        /// <param name="gameRating">The game rating.</param>
        /// <param name="pveLevel">The pve level.</param>
        /// <param name="consumableActionsData">The consumable action data.</param>
        public SquadInfo(string name, Camp camp, int gameRating, int pveLevel, BattleConsumableActionsData consumableActionsData)
            : this()
        {
            this.Name = name;
            this.Camp = camp;
            this.GameRating = gameRating;
            this.PvELevel = pveLevel;
            this.MoneyEarned = Money.Zero;

            // Each consumable starts with the count from consumableActionsData. Friend soldier
            // help passes 0 as the second argument, where the other three pass 1.
            this.HealingAction = new BattleConsumableAction(consumableActionsData.HealingsCount, 1);
            this.ResurrectionAction = new BattleConsumableAction(consumableActionsData.ResurrectionsCount, 1);
            this.AirStrikeAction = new BattleConsumableAction(consumableActionsData.AirStrikesCount, 1);
            this.FriendsSoldiersHelpAction = new BattleConsumableAction(consumableActionsData.FriendsSoldiersHelpCount, 0);
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="SquadInfo" /> class from being created.
        /// </summary>
        private SquadInfo()
        {
            // The limit is fixed here and is readonly, so no later call can raise or lower it.
            this.soldiersLimit = Constants.DefaultArenaDepth;
            this.allSoldiers = new List<SoldierInfo>();
        }

        #endregion

        #region Squad Properties

        /// <summary>
        /// Gets or sets the name of the squad.
        /// </summary>
        /// <value>
        /// The name of the squad.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets the camp of the squad.
        /// </summary>
        /// <value>
        /// The camp.
        /// </value>
        public Camp Camp { get; private set; }

        /// <summary>
        /// Gets the game rating.
        /// </summary>
        /// <value>
        /// The game rating.
        /// </value>
        public int GameRating { get; private set; }

        /// <summary>
        /// Gets the pve level.
        /// </summary>
        /// <value>
        /// The pve level.
        /// </value>
        public int PvELevel { get; private set; }

        /// <summary>
        /// Gets the maximum number of soldiers in the squad.
        /// </summary>
        /// <value>
        /// The soldiers limit.
        /// </value>
        public int SoldiersLimit
        {
            get
            {
                return this.soldiersLimit;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the squad is full (limit of soldier count reached).
        /// </summary>
        /// <value>
        /// <c>true</c> if this squad is full; otherwise, <c>false</c>.
        /// </value>
        public bool IsFull
        {
            get
            {
                // This counts only soldiers that are not deleted, so marking a soldier deleted
                // frees a slot.
                return this.SoldiersCount == this.SoldiersLimit;
            }
        }

        #endregion

        #region Player Battle Result Props

        /// <summary>
        /// Gets or sets a value indicating the result of the battle.
        /// </summary>
        /// <value>
        /// The result of the battle.
        /// </value>
        public BattleResult BattleResult { get; set; }

        /// <summary>
        /// Gets the air strike.
        /// </summary>
        /// <value>
        /// The air strike.
        /// </value>
        public AirStrikeInfo AirStrike { get; set; }

        /// <summary>
        /// Gets the money earned by this squad in the battle.
        /// </summary>
        /// <value>
        /// The money earned.
        /// </value>
        public Money MoneyEarned { get; set; }

        /// <summary>
        /// Gets the collection of all soldiers in the squad without deleted soldiers.
        /// </summary>
        /// <value>
        /// The soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> Soldiers
        {
            // ToList returns a snapshot. Code that marks soldiers deleted while looping over this
            // result does not change the sequence it is walking.
            get { return this.AllSoldiers.Where(item => !item.IsDeleted).ToList(); }
        }

        /// <summary>
        /// Gets the collection of all soldiers in the squad, deleted ones included.
        /// </summary>
        /// <value>
        /// The soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> AllSoldiers
        {
            get
            {
                return this.allSoldiers;
            }

            private set
            {
                // The cast needs an IList, so any other IEnumerable throws InvalidCastException.
                this.allSoldiers = (IList<SoldierInfo>)value;
            }
        }

        /// <summary>
        /// Gets the number of soldiers in the squad.
        /// </summary>
        /// <value>
        /// The soldiers count.
        /// </value>
        public int SoldiersCount
        {
            get { return this.Soldiers.Count(); }
        }

        /// <summary>
        /// Gets the set of dead soldiers in the squad.
        /// </summary>
        /// <value>
        /// The dead soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> DeadSoldiers
        {
            // This is built on Soldiers, so a dead soldier drops out of this set once it is marked
            // deleted.
            get { return this.Soldiers.Where(item => item.IsDead).ToList(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has dead soldiers.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has dead soldiers; otherwise, <c>false</c>.
        /// </value>
        public bool HasDeadSoldiers
        {
            get { return this.DeadSoldiers.Count() > 0; }
        }

        /// <summary>
        /// Gets the set of alive soldiers in the squad.
        /// </summary>
        /// <value>
        /// The alive soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> AliveSoldiers
        {
            get { return this.Soldiers.Where(item => !item.IsDead).ToList(); }
        }

        /// <summary>
        /// Gets the collection of wounded soldiers in the squad.
        /// </summary>
        /// <value>
        /// The wounded soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> WoundedSoldiers
        {
            get { return this.Soldiers.Where(item => item.FatalWound != WoundName.None).ToList(); }
        }

        /// <summary>
        /// Gets the unwounded soldiers.
        /// </summary>
        /// <value>
        /// The unwounded soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> UnwoundedSoldiers
        {
            get { return this.Soldiers.Where(item => item.FatalWound == WoundName.None).ToList(); }
        }

        /// <summary>
        /// Gets the collection of all friends soldiers in the squad.
        /// </summary>
        /// <value>
        /// The soldiers.
        /// </value>
        public IEnumerable<SoldierInfo> FriendsSoldiers
        {
            get { return this.Soldiers.Where(item => item.IsFriendSoldier).ToList(); }
        }

        /// <summary>
        /// Gets a value indicating whether the squad has any friend soldiers.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has friends soldiers; otherwise, <c>false</c>.
        /// </value>
        public bool HasFriendsSoldiers
        {
            get { return this.FriendsSoldiers.Count() > 0; }
        }

        /// <summary>
        /// Gets the money bonus.
        /// </summary>
        /// <value>
        /// The money bonus.
        /// </value>
        public Money MoneyBonus
        {
            get
            {
                // Rewards come only from dead soldiers that are not deleted. Calling
                // RemoveDeadSoldiers first makes this sum empty.
                return this.DeadSoldiers.Sum(item => item.MoneyBonus);
            }
        }

        /// <summary>
        /// Gets the skill points bonus.
        /// </summary>
        /// <value>
        /// The skill points bonus.
        /// </value>
        public int SkillPointsBonus
        {
            get { return this.DeadSoldiers.Sum(item => item.SkillPointsBonus); }
        }

        /// <summary>
        /// Gets the soldier xp bonus.
        /// </summary>
        /// <value>
        /// The soldier xp bonus.
        /// </value>
        public int SoldierXPBonus
        {
            get { return this.DeadSoldiers.Sum(item => item.SoldierXPBonus); }
        }

        /// <summary>
        /// Gets the skill rewards.
        /// </summary>
        /// <value>
        /// The skill rewards.
        /// </value>
        public IEnumerable<SkillData> SkillRewards
        {
            // This flattens the skill rewards of every dead soldier. An empty result means there
            // are no dead soldiers, or none of them carries a reward.
            get { return this.DeadSoldiers.SelectMany(item => item.SkillRewards).ToList(); }
        }

        #endregion
        #region Military Actions Properties

        /// <summary>
        /// Gets the action for healing consumables.
        /// </summary>
        /// <value>
        /// The healing action.
        /// </value>
        public BattleConsumableAction HealingAction { get; private set; }

        /// <summary>
        /// Gets the action for resurrection consumables.
        /// </summary>
        /// <value>
        /// The resurrection action.
        /// </value>
        public BattleConsumableAction ResurrectionAction { get; private set; }

        /// <summary>
        /// Gets the action for air strikes consumables.
        /// </summary>
        /// <value>
        /// The air strike action.
        /// </value>
        public BattleConsumableAction AirStrikeAction { get; private set; }

        /// <summary>
        /// Gets the action for friends soldiers help consumables.
        /// </summary>
        /// <value>
        /// The friends soldiers help action.
        /// </value>
        public BattleConsumableAction FriendsSoldiersHelpAction { get; private set; }

        #endregion
        #region Public methods

        /// <summary>
        /// Adds the soldier with specified battle info to the squad.
        /// </summary>
        /// <param name="soldierInfo">The soldier info.</param>
        /// <param name="dispositionManager">The disposition manager.</param>
        public void AddSoldier(SoldierInfo soldierInfo, IDispositionManager dispositionManager)
        {
            AssertUtils.NotNull(soldierInfo, "soldierInfo");
            AssertUtils.NotNull(dispositionManager, "dispositionManager");

            // The position is assigned before AddSoldier runs its camp, identity and capacity
            // checks.
            dispositionManager.SetSoldierPosition(this, soldierInfo);
            this.AddSoldier(soldierInfo);
        }

        /// <summary>
        /// Adds the or replace soldier.
        /// </summary>
        /// <param name="soldierInfo">The soldier info.</param>
        /// <param name="dispositionManager">The disposition manager.</param>
        public void AddOrReplaceSoldier(SoldierInfo soldierInfo, IDispositionManager dispositionManager)
        {
            AssertUtils.NotNull(soldierInfo, "soldierInfo");
            AssertUtils.NotNull(dispositionManager, "dispositionManager");

            // A full squad makes room by marking its first dead soldier deleted. With no dead
            // soldier, nothing is changed and the call throws.
            if (this.IsFull)
            {
                SoldierInfo deadSoldier = this.DeadSoldiers.FirstOrDefault();
                if (deadSoldier != null)
                {
                    RemoveSoldier(deadSoldier);
                }
                else
                {
                    throw new InvalidOperationException("Can't add or replace soldier. Squad is full and has no dead soldiers.");
                }
            }

            this.AddSoldier(soldierInfo, dispositionManager);
        }

        /// <summary>
        /// Gets the soldier with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The soldier with specified id; null if there is no soldier with such id.
        /// </returns>
        public SoldierInfo GetSoldier(SoldierIdentity id)
        {
            AssertUtils.NotNull(id, "id");

            // Only soldiers that are not deleted are searched. A deleted soldier's identity is
            // therefore not found, and it can be added again.
            return this.Soldiers.FirstOrDefault(item => item.Identity == id);
        }

        /// <summary>
        /// Determines whether this instance contains soldier with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// <c>true</c> if this instance has soldier with the specified id; otherwise, <c>false</c>.
        /// </returns>
        public bool HasSoldier(SoldierIdentity id)
        {
            AssertUtils.NotNull(id, "id");

            return this.GetSoldier(id) != null;
        }

        /// <summary>
        /// Resets the default targets.
        /// </summary>
        public void ResetDefaultTargets()
        {
            foreach (SoldierInfo soldierInfo in this.Soldiers)
            {
                soldierInfo.ResetDefaultTarget();
            }
        }

        /// <summary>
        /// Sets the air strike.
        /// </summary>
        /// <param name="targetId">The target id.</param>
        /// <param name="airStrikeDamage">The air strike damage.</param>
        /// <param name="airStrikeArea">The air strike area.</param>
        public void SetAirStrike(SoldierIdentity targetId, int airStrikeDamage, int airStrikeArea)
        {
            this.AirStrike = new AirStrikeInfo(targetId, airStrikeDamage, airStrikeArea);
        }

        /// <summary>
        /// Resets the air strike.
        /// </summary>
        public void ResetAirStrike()
        {
            this.AirStrike = null;
        }

        /// <summary>
        /// Removes all dead soldiers.
        /// </summary>
        public void RemoveDeadSoldiers()
        {
            // DeadSoldiers is a snapshot list, so marking each entry deleted inside the loop is
            // allowed.
            foreach (SoldierInfo soldier in this.DeadSoldiers)
            {
                RemoveSoldier(soldier);
            }
        }

        /// <summary>
        /// Gets the consumable action of specified type from the squad.
        /// </summary>
        /// <param name="consumableName">Name of the consumable.</param>
        /// <returns>
        /// The consumable action with specified name.
        /// </returns>
        public BattleConsumableAction GetConsumableAction(BattleConsumableName consumableName)
        {
            switch (consumableName)
            {
                case BattleConsumableName.Healing:
                    return this.HealingAction;

                case BattleConsumableName.Resurrection:
                    return this.ResurrectionAction;

                case BattleConsumableName.AirStrike:
                    return this.AirStrikeAction;

                case BattleConsumableName.FriendsSoldiersHelp:
                    return this.FriendsSoldiersHelpAction;
            }

            // A name without a case here throws instead of returning null.
            throw new NotImplementedException(string.Format("The battle consumable {0} is not supported.", consumableName));
        }

        /// <summary>
        /// Gets the next friend soldier id.
        /// </summary>
        /// <returns>
        /// The next friend soldier id.
        /// </returns>
        public SoldierIdentity GetNextFriendSoldierId()
        {
            // Ids count down from 255 by the number of friend soldiers, deleted ones included, so
            // a deleted friend never frees its id. For example, with 0 friends the id is 255, and
            // with 2 friends it is 253.
            return new SoldierIdentity(255 - this.AllSoldiers.Where(item => item.IsFriendSoldier).Count(), this.Camp);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format(
                "Name: {0}, Camp: {1}, Result: {2}, Dead Soldiers Count: {3}, Soldiers: [{4}]",
                this.Name,
                this.Camp,
                this.BattleResult,
                this.DeadSoldiers.Count(),
                string.Join(";", this.Soldiers.Select(item => item.ToString()).ToArray()));
        }

        #endregion
        #region Non public methods

        /// <summary>
        /// Adds the soldier with the specified soldier information.
        /// </summary>
        /// <param name="soldierInfo">The soldier info.</param>
        internal void AddSoldier(SoldierInfo soldierInfo)
        {
            // The checks run in this order: camp, duplicate identity, capacity. Only if all three
            // pass is the soldier appended.
            if (soldierInfo.Identity.Camp != this.Camp)
            {
                throw new InvalidOperationException("Can't add soldier info. Soldier camp is different from the squad camp.");
            }

            if (this.HasSoldier(soldierInfo.Identity))
            {
                throw new InvalidOperationException("Can't add soldier info. Squad already has a soldier with the same identity.");
            }

            if (this.IsFull)
            {
                throw new InvalidOperationException("Can't add soldier info. Squad is full.");
            }

            this.allSoldiers.Add(soldierInfo);
        }

        /// <summary>
        /// Marks the specified soldier as deleted.
        /// </summary>
        /// <param name="soldierInfo">The soldier info.</param>
        private static void RemoveSoldier(SoldierInfo soldierInfo)
        {
            // This is a soft delete. The soldier stays in AllSoldiers and is only filtered out of
            // Soldiers and the views built on it.
            soldierInfo.IsDeleted = true;
        }

        #endregion

        /// <summary>
        /// Defines the maximum number of soldiers that the squad can have.
        /// </summary>
        private readonly int soldiersLimit;

        /// <summary>
        /// Stores the collection of all soldiers in the squad.
        /// </summary>
        private IList<SoldierInfo> allSoldiers = new List<SoldierInfo>();
    }
}
