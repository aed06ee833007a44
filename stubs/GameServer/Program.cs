// Stand-in for the game's server: the command that starts it.
using System;
using System.Threading;

namespace Server
{
    /// <summary>
    /// GameServer [port] [host]: serves on host (127.0.0.1 by default) at the port (0 or none: a free one), prints
    /// "listening on http://host:port/" when ready and runs until it is stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using (var server = new GameServer(port, args.Length > 1 ? args[1] : GameServer.DefaultHost))
            {
                server.Start();
                Console.WriteLine("listening on " + server.Url + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
