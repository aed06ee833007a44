using System.Collections.Generic;

/// <summary>
/// The ladders the player can fight in; an entry is null where a ladder was removed. A player
/// the ladders are not open to yet has IsInitialized false.
/// </summary>
public sealed class LadderSummary
{
    public LadderSummary(bool isInitialized, IList<LadderOpponent> ladderOpponents)
    {
        IsInitialized = isInitialized;
        LadderOpponents = ladderOpponents;
    }

    public bool IsInitialized { get; private set; }

    public IList<LadderOpponent> LadderOpponents { get; private set; }
}
