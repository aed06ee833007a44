/*
 * Contract for army settings: soldier grade-up time from the current grade, the price to finish an
 * evolution given its remaining time, squad and arsenal limits, and free training resets.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public interface IArmyConfigurationBase
    {
        TimeSpan GetSoldierGradeUpTime(SoldierGrade currentSoldierGrade);

        Money GetEvolutionCompletePrice(TimeSpan remainingTime);

        int FightingSquadLimit { get; }

        int ArsenalExtraSlotsCount { get; }

        Money ArsenalExtraSlotsPrice { get; }

        int FreeTrainingResetsCount { get; }
    }
}
