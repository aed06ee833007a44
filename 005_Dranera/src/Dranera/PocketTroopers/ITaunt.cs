/*
 * Declares a playable item with Play, Stop, a Finished event, a name and a camera.
 */
using System;

using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ITaunt
    {
        event Action Finished;

        TauntName Name { get; }

        FadingCamera CurrentCamera { get; }

        void Play();

        void Stop();
    }
}
