/*
 * Runnable that wraps a QuickTimer and is also typed as ITimerInfo; it adds no members.
 */
using Dranera.PocketTroopers.Common;

public sealed class RecruitmentFieldTimer : Runnable, ITimerInfo
{
  public RecruitmentFieldTimer(QuickTimer timerObject) : base(timerObject)
  {
  }
}
