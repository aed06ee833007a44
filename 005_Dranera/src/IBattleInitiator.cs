using System;

public interface IBattleInitiator
{
    event Action InitiateBattleError;

    /// <summary>
    /// Returns nothing; failure is reported through InitiateBattleError, not a return value.
    /// </summary>
    void InitiateBattle();
}
