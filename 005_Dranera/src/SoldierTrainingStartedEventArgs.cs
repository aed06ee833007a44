/*
 * Event payload carrying a soldier, set once in the constructor.
 */
using System;

public sealed class SoldierTrainingStartedEventArgs : EventArgs
{
  public SoldierTrainingStartedEventArgs(Soldier soldier)
  {
    Soldier = soldier;
  }

  public Soldier Soldier { get; private set; }
}
