/*
 * Runnable that wraps a QuickTimer and adds no behavior of its own.
 */
using Dranera.PocketTroopers.Common;

public class FarmTimer : Runnable
{
  public FarmTimer(QuickTimer timerObject) : base(timerObject)
  {
  }
}
