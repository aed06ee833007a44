using System;

/// <summary>
/// A battle the server has started, waiting to be prepared.
/// </summary>
public class BattlePreparingStateEventArgs : EventArgs
{
    public BattlePreparingStateEventArgs(BattlePreparingStateData battlePreparingStateData)
    {
        BattlePreparingStateData = battlePreparingStateData;
    }

    public BattlePreparingStateData BattlePreparingStateData { get; private set; }
}
