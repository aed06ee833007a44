/*
 * Event payload carrying a FarmProgressData that is assigned once in the constructor.
 */
using System;

public class SynchronizeFarmEventArgs : EventArgs
{
  public SynchronizeFarmEventArgs(FarmProgressData farmProgressData)
  {
    FarmProgressData = farmProgressData;
  }

  public FarmProgressData FarmProgressData { get; private set; }
}
