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
        using JsonDocument setting = JsonDocument.Parse(File.ReadAllText(Path.Combine(StandInServer.root, "Assets", "Resources", "server.json")));
        string addr = setting.RootElement.GetProperty("ServerAddr").GetString();

        var server = new StandInServer();
        server.LoadWorld(args.Length > 0 ? args[0] : null);
        var ports = server.Start(int.Parse(addr.Substring(addr.LastIndexOf(':') + 1)), 18081);
        Console.WriteLine("login http://127.0.0.1:{0}/login, game 127.0.0.1:{1}", ports.login, ports.game);
        Thread.Sleep(Timeout.Infinite);
    }
}
