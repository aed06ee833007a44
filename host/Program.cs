using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: does the engine's part for the client. It builds the boot scene, runs frames and
    /// plays the player's taps (sign in by device, register an army when asked) until the game
    /// reaches the military base. Arguments: [server URL] [army name].
    /// </summary>
    public static class Program
    {
        private const int MaxFrames = 30 * 60;

        public static int Main(string[] args)
        {
            Scenes.Start(args.Length > 0 ? args[0] : null);
            var player = new HostPlayer(args.Length > 1 ? args[1] : "Host Army");
            var reached = EngineLoop.RunUntil(player.Step, MaxFrames);
            Debug.Log(reached ? "The game reached the military base." : "The game did not reach the military base.");
            Application.Quit();
            return reached ? 0 : 1;
        }
    }
}
