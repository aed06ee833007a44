using System;

public interface IBattleInitiator
{
    event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    /// <summary>
    /// Returns nothing; failure is reported through BattleInitiateFailed, not a return value.
    /// </summary>
    void InitiateBattle();
}
