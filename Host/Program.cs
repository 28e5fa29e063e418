/*
 * Builds the boot scene and then runs a loop that sleeps about 15 ms, advances the engine by the
 * real time elapsed, and takes at most one command per frame from a background reader thread.
 * "wait" holds back later commands without stopping frames. "quit" or the end of input ends the
 * loop. Each other command is echoed, executed, and reported as failed when Execute returns false.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using Framework.UI;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Does Unity's part: builds the objects of the boot scene, runs the engine's frames in real time
/// and hands the commands typed on standard input to the engine's input delivery.
/// </summary>
public static class Host
{
    /// <summary>
    /// The boot scene, in the order Unity wakes it: QuickPay, Reporter and the managers first, so
    /// that GameManager finds them; GameManager with its inspector flags; AudioManager after it.
    /// </summary>
    public static void BootScene(bool enableGM)
    {
        new GameObject("QuickPay").AddComponent<QuickPay>();
        new GameObject("Reporter").AddComponent<Reporter>();
        new GameObject("NetworkManager").AddComponent<NetworkManager>();
        new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
        var camera = new GameObject("UICamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();

        var game = new GameObject("GameManager");
        // The object stays inactive while the flags are set, so GameManager wakes on
        // SetActive(true) with enableGM, enableGuide and enableLog already in place.
        game.SetActive(false);
        var manager = game.AddComponent<GameManager>();
        manager.enableGM = enableGM;
        manager.enableGuide = true;
        manager.enableLog = true;
        game.SetActive(true);

        var audio = new GameObject("AudioManager");
        // Inactive for the same reason: bgmSource is assigned before AudioManager wakes.
        audio.SetActive(false);
        audio.AddComponent<AudioManager>().bgmSource = audio.AddComponent<AudioSource>();
        audio.SetActive(true);
    }

    static void Main(string[] args)
    {
        BootScene(args.Contains("--gm"));
        var commands = new BlockingCollection<string>();
        // ReadLine blocks this thread rather than the frame loop. When input ends, the thread
        // queues "quit" so the loop stops.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        // last is the time of the previous frame; commands are held until the clock reaches
        // resumeAt.
        double last = 0, resumeAt = 0;
        while (!Engine.quitRequested)
        {
            Thread.Sleep(15);
            var now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)(now - last));
            last = now;
            // While a wait runs, commands stay queued but frames keep advancing.
            if (now < resumeAt || !commands.TryTake(out var command)) continue;
            // The split makes at most three parts, so "type Name hello world" gives "type", "Name"
            // and "hello world", and the text keeps its spaces.
            var words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            if (words[0] == "wait")
            {
                // "wait 1.5" holds commands for 1.5 seconds from now; the second word must be a
                // number.
                resumeAt = now + float.Parse(words[1], CultureInfo.InvariantCulture);
                continue;
            }
            Console.WriteLine("> " + command);
            if (!Execute(words)) Console.WriteLine("failed: " + command);
        }
        Engine.Reset();
    }

    /// <summary>One command: click, type, toggle, drag, press, release, key or show.</summary>
    static bool Execute(string[] words)
    {
        if (words[0] == "show")
        {
            Console.Write(InputDriver.Describe());
            return true;
        }
        if (words[0] == "key")
        {
            InputDriver.Key(Enum.Parse<KeyCode>(words[1]));
            return true;
        }
        // Every other command needs a second word naming a target that Find resolves, or it fails.
        var target = words.Length > 1 ? InputDriver.Find(words[1]) : null;
        if (target == null) return false;
        switch (words[0])
        {
            case "click": return InputDriver.Click(target);
            case "toggle": return InputDriver.Toggle(target);
            case "press": return InputDriver.PointerDown(target);
            case "release": return InputDriver.PointerUp(target);
            case "type": return InputDriver.Type(target, words.Length > 2 ? words[2] : "");
            case "drag":
                if (words.Length < 3) return false;
                var xy = words[2].Split(',');
                // A third word of the form "x,y" is read with invariant culture as a Vector2;
                // otherwise it is looked up as a second target, as in "drag Card Slot".
                return xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                    ? InputDriver.Drag(target, new Vector2(x, float.Parse(xy[1], CultureInfo.InvariantCulture)))
                    : InputDriver.Drag(target, InputDriver.Find(words[2]));
        }
        return false;
    }
}
