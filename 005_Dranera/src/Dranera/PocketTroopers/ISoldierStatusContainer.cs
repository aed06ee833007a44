/*
 * Exposes four read-only status values: squad index, wound, training and state.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ISoldierStatusContainer
    {
        int FightingSquadIndex { get; }

        Wound Wound { get; }

        Training Training { get; }

        SoldierStatus State { get; }
    }
}
