using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Framework;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: the boot scene as Host builds it, against an in-process server
/// stand-in on 127.0.0.1 that answers from the world file unless the test sets its own replies.
/// The game reads the login address from Resources/server.json, so it runs on a copy of Assets
/// whose server.json names this server and whose other entries link to the real ones.
/// PlayerPrefs live in a scratch folder, emptied for each test.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly string scratch = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    static readonly string assets = Path.Combine(scratch, "Assets");

    protected readonly StandInServer server = new StandInServer();
    readonly List<string> _log = new List<string>();

    /// <summary>
    /// The exceptions the game logged, as Unity's console shows them.
    /// </summary>
    protected readonly List<string> exceptions = new List<string>();
    readonly Action<LogType, string> _onLogged;

    static GameTest()
    {
        AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(scratch, true);
        var resources = Path.Combine(StandInServer.root, "Assets", "Resources");
        Directory.CreateDirectory(Path.Combine(assets, "Resources"));
        foreach (var entry in Directory.EnumerateFileSystemEntries(resources))
        {
            var link = Path.Combine(assets, "Resources", Path.GetFileName(entry));
            if (Directory.Exists(entry))
                Directory.CreateSymbolicLink(link, entry);
            else if (Path.GetFileName(entry) != "server.json")
                File.CreateSymbolicLink(link, entry);
        }
        // Application.persistentDataPath is under the XDG data folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(scratch, "data"));
    }

    protected GameTest()
    {
        Engine.Reset();
        ResetSingletons();
        File.Delete(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"));
        server.log = line => { lock (_log) _log.Add(line); };
        server.LoadWorld();
        Engine.assetsPath = assets;
        _onLogged = (type, message) => { if (type == LogType.Exception) lock (exceptions) exceptions.Add(message); };
        Engine.Logged += _onLogged;
    }

    /// <summary>
    /// Starts the server and boots the game as Host does, pointed at this server.
    /// </summary>
    protected void Boot(bool enableGM = false)
    {
        server.Start(0, 0);
        File.WriteAllText(Path.Combine(assets, "Resources", "server.json"), "{\"ServerAddr\": \"127.0.0.1:" + server.loginPort + "\"}");
        Host.BootScene(enableGM);
    }

    public void Dispose()
    {
        Engine.Logged -= _onLogged;
        Engine.Reset();
        server.Stop();
    }

    /// <summary>
    /// Every singleton of the game and the framework starts empty, as in a new process.
    /// </summary>
    static void ResetSingletons()
    {
        foreach (var type in new[] { typeof(GameManager), typeof(SingletonTemplate<>) }.SelectMany(t => t.Assembly.GetTypes()))
        {
            for (var t = type; t != null && !t.ContainsGenericParameters; t = t.BaseType)
                t.GetField("_inst", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(null, null);
        }
    }

    /// <summary>
    /// Boots, waits for the sign-in to reach the game server, then begins.
    /// </summary>
    protected void Login()
    {
        Boot();
        Until(() => InputDriver.Find("PanelLogin/btnBegin") != null, "the login's game group");
        Begin();
    }

    /// <summary>
    /// Ticks the user agreement, clicks Begin and waits for the main screen.
    /// </summary>
    protected void Begin()
    {
        if (!Find("PanelLogin/toggleUserAgreement").GetComponent<Toggle>().isOn)
            Click("PanelLogin/toggleUserAgreement");
        Click("PanelLogin/btnBegin");
        Until(() => InputDriver.Find("PanelMain") != null && InputDriver.Find("PanelLoading") == null, "the main screen");
    }

    /// <summary>
    /// Runs frames in real time until done holds; fails with the screen and the server's log.
    /// </summary>
    protected void Until(Func<bool> done, string what, float seconds = 5)
    {
        Assert.True(Engine.RunUntil(done, seconds), "waited for " + what + Report());
    }

    protected string Report()
    {
        lock (_log)
            return "\n--- screen\n" + InputDriver.Describe() + "--- server\n" + string.Join("\n", _log.TakeLast(30));
    }

    protected static PlayerInfo player => ModelPlayer.inst.info;

    /// <summary>
    /// The player's coins with new diamonds and gold, the rest as they are.
    /// </summary>
    protected static S2CUpdatePlayerCoin Coins(int diamond, int gold)
    {
        return new S2CUpdatePlayerCoin { Diamond = diamond, Gold = gold, ResurgenceMedicine = player.ResurgenceMedicine, ArenaTickets = player.ArenaTickets, EmployeeCoin = player.EmployeeCoin };
    }

    protected GameObject Find(string path)
    {
        var go = InputDriver.Find(path);
        Assert.True(go != null, path + " not on screen" + Report());
        return go;
    }

    protected void Click(string path)
    {
        Assert.True(InputDriver.Click(Find(path)), "click " + path + Report());
    }

    protected string Text(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    /// <summary>
    /// The oldest T the server received and no earlier call returned, running frames while it waits.
    /// </summary>
    protected T Received<T>() where T : IMessage
    {
        T msg = default;
        Until(() =>
        {
            try
            {
                msg = server.WaitFor<T>(0);
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
        }, typeof(T).Name);
        return msg;
    }

    /// <summary>
    /// The texts of the top messages on screen.
    /// </summary>
    protected IEnumerable<string> TopMessages()
    {
        var panel = InputDriver.Find("PanelTopMessage");
        return panel == null ? Enumerable.Empty<string>() : panel.GetComponentsInChildren<Text>().Select(t => t.text);
    }
}
