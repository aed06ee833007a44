using System;
using System.IO;
using Host;
using Server;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide game, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game: the server stand-in on loopback, a fresh engine and device, and the
/// host's scenes booted against the server.
/// </summary>
public sealed class GameSession : IDisposable
{
    private readonly string deviceFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    public GameSession()
        : this(new GameServer(0))
    {
        Server.Start();
    }

    private GameSession(GameServer server)
    {
        Server = server;
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        EngineLoop.PersistentDataPath = deviceFolder;
    }

    public GameServer Server { get; private set; }

    public Game Game
    {
        get { return GameContext.Game; }
    }

    /// <summary>
    /// Boots the game from the boot scene, as the host does.
    /// </summary>
    public void Boot()
    {
        Scenes.Start(Server.Url);
    }

    /// <summary>
    /// Boots again on the same device and server, as when the app is started anew.
    /// </summary>
    public void Restart()
    {
        EngineLoop.Reset();
        Boot();
    }

    public void RunUntil(Func<bool> condition, string what, int maxFrames = 3000)
    {
        Assert.True(EngineLoop.RunUntil(condition, maxFrames), "The game did not get to: " + what);
    }

    /// <summary>
    /// Boots and plays the way in (not now on the social login, registration with this army name)
    /// until the military base is reached.
    /// </summary>
    public void EnterMilitaryBase(string armyName = "Test Army")
    {
        Boot();
        RunUntil(new HostPlayer(armyName).Step, "the military base");
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Server.Dispose();
        if (Directory.Exists(deviceFolder))
        {
            Directory.Delete(deviceFolder, true);
        }
    }
}
