namespace Dranera.PocketTroopers.Common.Simulation
{
    /// <summary>
    /// Provides placing order for the squads depends on disposition type
    /// </summary>
    public interface IDispositionManager
    {
        /// <summary>
        /// Places the squad according to the disposition type.
        /// </summary>
        void PlaceSquad(SquadInfo squadInfo);

        /// <summary>
        /// Sets one soldier's position within the given squad.
        /// </summary>
        void SetSoldierPosition(SquadInfo squadInfo, SoldierInfo soldierInfo);
    }
}
