/*
 * Runnable timer over a QuickTimer that completes after five seconds.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class BattlePreparationTimer : Runnable, ITimerInfo
{
    public BattlePreparationTimer(QuickTimer timerObject)
        : base(timerObject)
    {
        completeDeltaTime = TimeSpan.FromSeconds(5);
    }
}
