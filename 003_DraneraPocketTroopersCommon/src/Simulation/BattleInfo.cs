/*
 * Describes a battle's arena and its squads, with at most one squad per camp. The arena size comes
 * from the Constants defaults and is also given to a DefaultDispositionManager. PlaceSquad uses
 * that manager to assign start positions after adding the squad and its soldiers. AttackerSquad
 * and DefenderSquad throw when their camp is missing, while GetSquad, GetSoldiers and GetSoldier
 * return null.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Dranera.PocketTroopers.Common.Utils;

    public class BattleInfo
    {
        private readonly int arenaWidth;

        private readonly int arenaDepth;

        private readonly IDispositionManager dispositionManager;

        public BattleInfo()
        {
            this.arenaWidth = Constants.DefaultArenaWidth;
            this.arenaDepth = Constants.DefaultArenaDepth;
            // The manager is built from the same width and depth as the fields, so a change to the
            // arena size must go to both.
            this.dispositionManager = new DefaultDispositionManager(this.arenaWidth, this.arenaDepth);
            // Backed by a List although exposed as IEnumerable; AddSquad casts it back to
            // ICollection to append.
            this.Squads = new List<SquadInfo>();
        }

        public int ArenaWidth
        {
            get { return this.arenaWidth; }
        }

        public int ArenaDepth
        {
            get { return this.arenaDepth; }
        }

        public IDispositionManager DispositionManager
        {
            get { return this.dispositionManager; }
        }

        public int WaveIndex { get; set; }

        public IEnumerable<SquadInfo> Squads { get; private set; }

        public SquadInfo AttackerSquad
        {
            get 
            {
                var atterckerSquad = this.GetSquad(Camp.Attacker);
                if (atterckerSquad != null)
                {
                    return atterckerSquad;
                }

                throw new InvalidOperationException("Battle info does not has an attacker squad.");
            }
        }

        public SquadInfo DefenderSquad
        {
            get
            {
                var defenderSquad = this.GetSquad(Camp.Defender);
                if (defenderSquad != null)
                {
                    return defenderSquad;
                }

                throw new InvalidOperationException("Battle info does not has a defender squad.");
            }
        }

        public IEnumerable<SoldierInfo> GetSoldiers(Camp camp)
        {
            var squad = this.GetSquad(camp);
            // Returns null rather than an empty sequence when the camp has no squad.
            return squad != null ? squad.Soldiers : null;
        }

        public SoldierInfo GetSoldier(SoldierIdentity soldierId)
        {
            AssertUtils.NotNull(soldierId, "soldierId");

            // The squad is chosen by the camp inside the identity, so an identity carrying the
            // wrong camp finds nothing.
            var squad = this.GetSquad(soldierId.Camp);
            if (squad != null)
            {
                return squad.GetSoldier(soldierId);
            }

            return null;
        }

        public SquadInfo GetSquad(Camp camp)
        {
            // Linear search that returns the first match; AddSquad keeps camps unique, so there is
            // at most one.
            return this.Squads.FirstOrDefault(item => item.Camp == camp);
        }

        public void AddSquad(SquadInfo squadInfo)
        {
            AssertUtils.NotNull(squadInfo, "squadInfo");

            // A second squad for the same camp is rejected rather than replacing the first.
            if (this.GetSquad(squadInfo.Camp) == null)
            {
                ((ICollection<SquadInfo>)this.Squads).Add(squadInfo);
            }
            else
            {
                throw new InvalidOperationException("The squad " + squadInfo.Camp + " is already exists.");
            }
        }

        public void PlaceSquad(SquadInfo squadInfo, IEnumerable<SoldierInfo> soldiers)
        {
            AssertUtils.NotNull(squadInfo, "squadInfo");
            AssertUtils.NotNull(soldiers, "soldiers");

            // Order matters. A duplicate camp throws here before any soldier is added. The
            // soldiers then join the squad, and only after that are they positioned, since the
            // manager places the soldiers already in the squad.
            this.AddSquad(squadInfo);

            foreach (var soldier in soldiers)
            {
                squadInfo.AddSoldier(soldier);
            }

            // DefaultDispositionManager throws if any of these soldiers already has a
            // StartPosition.
            this.DispositionManager.PlaceSquad(squadInfo);
        }
        
        public override string ToString()
        {
            var sb = new StringBuilder();

            foreach (var squad in Squads)
            {
                sb.AppendLine(squad.ToString());
            }
            return sb.ToString();
        }
    }
}
