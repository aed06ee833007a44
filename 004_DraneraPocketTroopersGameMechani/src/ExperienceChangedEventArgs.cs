using System;

namespace Dranera.PocketTroopers.GameMechanics
{
    /// <summary>
    /// Passes a soldier's old and new experience to handlers.
    /// </summary>
    public class ExperienceChangedEventArgs : EventArgs
    {
        public ExperienceChangedEventArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int OldValue { get; private set; }

        public int NewValue { get; private set; }
    }
}
