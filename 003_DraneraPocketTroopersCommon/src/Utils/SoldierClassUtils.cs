/*
 * Sorts soldier classes into player, enemy, boss and legendary groups by comparing each value with
 * marker members of SoldierClass, so the results depend on the enum's declared order. Strict
 * comparisons keep the markers out of every group. The list getters start from every class except
 * Doctor, filter that through the group tests, and return a new list on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class SoldierClassUtils
    {
        private static readonly IEnumerable<SoldierClass> soldierClassEnumValues = 
            ((SoldierClass[])Enum.GetValues(typeof(SoldierClass))).Cast<SoldierClass>();

        public static bool IsPlayerSoldier(SoldierClass soldierClass)
        {
            // Classes beyond LegendaryRangeStart also count as player soldiers, so
            // GetPlayerSoldierClasses includes the legendary ones.
            return (soldierClass > SoldierClass.Player && soldierClass < SoldierClass.EnemiesRangeStart)
                || soldierClass > SoldierClass.LegendaryRangeStart;
        }

        public static bool IsEnemySoldier(SoldierClass soldierClass)
        {
            return soldierClass > SoldierClass.EnemiesRangeStart && soldierClass < SoldierClass.LegendaryRangeStart;
        }

        public static bool IsLegendarySoldier(SoldierClass soldierClass)
        {
            return soldierClass > SoldierClass.LegendaryRangeStart;
        }

        public static bool IsPlayerSoldierGirl(SoldierClass soldierClass)
        {
            // && binds tighter than ||, so this is true for classes between GirlPlayer and
            // EnemiesRangeStart, or for any class past LastLegendaryGody.
            return soldierClass > SoldierClass.GirlPlayer 
                && soldierClass < SoldierClass.EnemiesRangeStart 
                || soldierClass > SoldierClass.LastLegendaryGody;
        }

        public static bool IsEnemyBossSoldier(SoldierClass soldierClass)
        {
            return soldierClass > SoldierClass.BossesRangeStart && soldierClass < SoldierClass.LegendaryRangeStart;
        }

        public static IList<SoldierClass> GetAllSoldierClasses()
        {
            // Marker members stay in this list; the filtering methods drop them through their
            // strict comparisons.
            return soldierClassEnumValues.Where(item => item != SoldierClass.Doctor).ToList();
        }

        public static IList<SoldierClass> GetPlayerSoldierClasses()
        {
            return GetAllSoldierClasses().Where(IsPlayerSoldier).ToList();
        }

        public static IList<SoldierClass> GetPlayerRegularSoldierClasses()
        {
            // Leaves only the classes strictly between Player and EnemiesRangeStart.
            return GetAllSoldierClasses().Where(c => !IsLegendarySoldier(c) && IsPlayerSoldier(c)).ToList();
        }

        public static IList<SoldierClass> GetEnemySoldierClasses()
        {
            return GetAllSoldierClasses().Where(IsEnemySoldier).ToList();
        }

        public static IList<SoldierClass> GetLegendarySoldierClasses()
        {
            return GetAllSoldierClasses().Where(IsLegendarySoldier).ToList();
        }
    }
}
