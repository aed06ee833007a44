/*
 * Exposes the current preparation mode and its tip, raising StateUpdated on change.
 */
using System;

public interface IBattlePreparationMode
{
    event Action StateUpdated;

    BattlePreparationMode Mode { get; }

    string Tip { get; }
}
