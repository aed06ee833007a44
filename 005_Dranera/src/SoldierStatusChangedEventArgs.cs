/*
 * Event payload recording a soldier, the status it had before the change and whether it was a
 * fighter. All three are fixed in the constructor.
 */
using System;
using Dranera.PocketTroopers.Common;

public sealed class SoldierStatusChangedEventArgs : EventArgs
{
  public SoldierStatusChangedEventArgs(Soldier soldier, SoldierStatus previousState, bool wasFighter)
  {
    PreviousStatus = previousState;
    Soldier = soldier;
    WasFighter = wasFighter;
  }

  public Soldier Soldier { get; private set; }

  public SoldierStatus PreviousStatus { get; private set; }

  public bool WasFighter { get; private set; }
}
