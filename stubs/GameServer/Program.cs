// Stand-in for the game's servers run on their own: the login endpoint on the port
// Assets/Resources/server.json names, the game endpoint on 127.0.0.1:18081, answering from a world
// file (the first argument, stubs/GameServer/world.json by default).
//   dotnet run --project stubs/GameServer [world.json]
using System;
using System.IO;
using System.Text.Json;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        string root = FindRoot(AppContext.BaseDirectory) ?? FindRoot(Directory.GetCurrentDirectory());
        using JsonDocument setting = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "Assets", "Resources", "server.json")));
        string addr = setting.RootElement.GetProperty("ServerAddr").GetString();

        var server = new StandInServer();
        server.LoadWorld(args.Length > 0 ? args[0] : Path.Combine(root, "stubs", "GameServer", "world.json"));
        var ports = server.Start(int.Parse(addr.Substring(addr.LastIndexOf(':') + 1)), 18081);
        Console.WriteLine("login http://127.0.0.1:{0}/login, game 127.0.0.1:{1}", ports.login, ports.game);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>
    /// The folder holding Assets/Resources/server.json, from dir or one of its parents.
    /// </summary>
    private static string FindRoot(string dir)
    {
        for (; dir != null; dir = Path.GetDirectoryName(dir))
        {
            if (File.Exists(Path.Combine(dir, "Assets", "Resources", "server.json")))
            {
                return dir;
            }
        }
        return null;
    }
}
