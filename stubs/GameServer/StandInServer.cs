// Stand-in for the game's login server and game server, on 127.0.0.1 only. The login endpoint
// answers POST /login (form fields account, isSDK, token, channel) with a token and the game
// endpoint's address. The game endpoint reads and writes the frames NetworkManager uses,
// [int16 length][uint16 proto id][protobuf body] little-endian, length counting id and body, and
// answers each client message with the messages set for its type: from a world file or from a
// test's code. Every message received and sent is logged as one line: direction, type, JSON body.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Google.Protobuf;
using Google.Protobuf.Reflection;

public class StandInServer
{
    /// <summary>
    /// Message descriptors by class name, for the world file's "type" and for parsing frames.
    /// </summary>
    private static readonly Dictionary<string, MessageDescriptor> _descriptors = new Dictionary<string, MessageDescriptor>();

    /// <summary>
    /// A string value "$req.Field" in a world body becomes that property of the request, "$now"
    /// the current Unix time in seconds, "$name" the world's def of that name.
    /// </summary>
    private static readonly Regex _token = new Regex("\"\\$(?:req\\.(\\w+)|(now)|(\\w+))\"");

    private readonly Dictionary<string, Func<IMessage, IEnumerable<IMessage>>> _replies = new Dictionary<string, Func<IMessage, IEnumerable<IMessage>>>();
    private readonly Dictionary<string, string> _defs = new Dictionary<string, string>();
    private readonly List<Stream> _clients = new List<Stream>();
    private readonly List<IMessage> _received = new List<IMessage>();
    private readonly HashSet<IMessage> _taken = new HashSet<IMessage>(ReferenceEqualityComparer.Instance);
    private TcpListener _login;
    private TcpListener _game;

    /// <summary>
    /// The folder holding Assets/Resources/server.json, found from the program's folder upwards,
    /// then from the current folder.
    /// </summary>
    public static readonly string root = FindRoot(AppContext.BaseDirectory) ?? FindRoot(Directory.GetCurrentDirectory());

    public Action<string> log = Console.WriteLine;

    public int loginPort { get; private set; }
    public int gamePort { get; private set; }

    static StandInServer()
    {
        foreach (Type type in typeof(S2CLogin).Assembly.GetTypes())
        {
            if (typeof(IMessage).IsAssignableFrom(type) && !type.IsAbstract)
            {
                _descriptors.TryAdd(type.Name, (MessageDescriptor)type.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null));
            }
        }
    }

    /// <summary>
    /// World file: {"defs": {"name": JSON}, "push": [message...], "replies": {"C2SType":
    /// [message...]}}, a message being {"type": "S2CType", "body": {protobuf JSON}}. "push" is the
    /// answer to C2SLogin; a reply key may also name request field values, as in
    /// "C2SDoOption Guid=3 OptionIndex=0".
    /// </summary>
    public void LoadWorld(string path = null)
    {
        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path ?? Path.Combine(root, "stubs", "GameServer", "world.json")));
        foreach (JsonProperty def in doc.RootElement.GetProperty("defs").EnumerateObject())
        {
            _defs[def.Name] = def.Value.GetRawText();
        }
        foreach (JsonProperty reply in doc.RootElement.GetProperty("replies").EnumerateObject())
        {
            SetReplies(reply.Name, reply.Value);
        }
        SetReplies("C2SLogin", doc.RootElement.GetProperty("push"));
    }

    private void SetReplies(string type, JsonElement list)
    {
        var templates = list.EnumerateArray().Select(e => (type: e.GetProperty("type").GetString(), body: e.GetProperty("body").GetRawText())).ToList();
        lock (_replies)
        {
            _replies[type] = req => templates.Select(t => JsonParser.Default.Parse(Substitute(t.body, req), _descriptors[t.type])).ToList();
        }
    }

    private string Substitute(string json, IMessage req)
    {
        return _token.Replace(json, m =>
        {
            if (m.Groups[2].Success)
            {
                return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            }
            if (m.Groups[3].Success)
            {
                return Substitute(_defs[m.Groups[3].Value], req);
            }
            object value = req.GetType().GetProperty(m.Groups[1].Value).GetValue(req);
            return value is IMessage msg ? JsonFormatter.Default.Format(msg) : JsonSerializer.Serialize(value);
        });
    }

    /// <summary>
    /// Sets what the server sends back when a message of type T arrives, replacing the world's. A
    /// reply that throws an IOException drops the connection.
    /// </summary>
    public void Reply<T>(Func<T, IEnumerable<IMessage>> reply) where T : IMessage
    {
        lock (_replies)
        {
            foreach (string key in _replies.Keys.Where(k => k.StartsWith(typeof(T).Name + " ")).ToList())
            {
                _replies.Remove(key);
            }
            _replies[typeof(T).Name] = req => reply((T)req);
        }
    }

    /// <summary>
    /// A key "Type" answers every request of that type; a key "Type Field=Value ..." answers only
    /// the requests whose properties have those values. The key with the most fields matching wins.
    /// </summary>
    private Func<IMessage, IEnumerable<IMessage>> FindReply(IMessage msg)
    {
        Func<IMessage, IEnumerable<IMessage>> reply = null;
        int best = -1;
        lock (_replies)
        {
            foreach (var pair in _replies)
            {
                string[] key = pair.Key.Split(' ');
                if (key[0] == msg.GetType().Name && key.Length > best && key.Skip(1).Select(c => c.Split('=')).All(c => string.Equals(
                    Convert.ToString(msg.GetType().GetProperty(c[0]).GetValue(msg), CultureInfo.InvariantCulture), c[1], StringComparison.OrdinalIgnoreCase)))
                {
                    reply = pair.Value;
                    best = key.Length;
                }
            }
        }
        return reply;
    }

    /// <summary>
    /// Binds both endpoints (port 0 picks a free one) and returns the bound ports.
    /// </summary>
    public (int login, int game) Start(int loginPort, int gamePort)
    {
        _login = new TcpListener(IPAddress.Loopback, loginPort);
        _game = new TcpListener(IPAddress.Loopback, gamePort);
        _login.Start();
        _game.Start();
        this.loginPort = ((IPEndPoint)_login.LocalEndpoint).Port;
        this.gamePort = ((IPEndPoint)_game.LocalEndpoint).Port;
        Accept(_login, ServeLogin);
        Accept(_game, ServeGame);
        return (this.loginPort, this.gamePort);
    }

    public void Stop()
    {
        _login?.Stop();
        _game?.Stop();
        lock (_clients)
        {
            foreach (Stream client in _clients)
            {
                client.Close();
            }
        }
    }

    /// <summary>
    /// One thread a connection; an error ends that connection only.
    /// </summary>
    private void Accept(TcpListener listener, Action<TcpClient> serve)
    {
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try
                        {
                            serve(client);
                        }
                        catch (Exception e)
                        {
                            log("connection closed: " + e.Message);
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }) { IsBackground = true }.Start();
    }

    private void ServeLogin(TcpClient tcp)
    {
        using (tcp)
        {
            var reader = new StreamReader(tcp.GetStream(), Encoding.ASCII);
            string[] request = reader.ReadLine()?.Split(' ');
            int length = 0;
            for (string header; !string.IsNullOrEmpty(header = reader.ReadLine());)
            {
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                {
                    length = int.Parse(header.Substring(15).Trim());
                }
            }
            var body = new char[length];
            reader.ReadBlock(body, 0, length);
            var form = new string(body).Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");

            string status = "404 Not Found", json = "";
            if (request != null && request[0] == "POST" && request[1] == "/login" && form.TryGetValue("account", out string account) && account != "")
            {
                status = "200 OK";
                json = JsonSerializer.Serialize(new
                {
                    Servers = new[] { new { TCPAddr = "127.0.0.1:" + gamePort, ServerName = "127.0.0.1", ServerId = "1", HTTPHost = "127.0.0.1:" + loginPort } },
                    Token = Guid.NewGuid().ToString("N"),
                });
            }
            log(string.Format("http {0} {1} {2}", request == null ? "" : string.Join(" ", request.Take(2)), JsonSerializer.Serialize(form), json));
            byte[] content = Encoding.UTF8.GetBytes(json);
            byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: application/json\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, content.Length));
            tcp.GetStream().Write(head);
            tcp.GetStream().Write(content);
        }
    }

    private void ServeGame(TcpClient tcp)
    {
        Stream stream = tcp.GetStream();
        lock (_clients)
        {
            _clients.Add(stream);
        }
        log("game client connected");
        try
        {
            var head = new byte[2];
            while (true)
            {
                stream.ReadExactly(head);
                var frame = new byte[BinaryPrimitives.ReadInt16LittleEndian(head)];
                stream.ReadExactly(frame);
                Type type = ProtoId.GetProtoType(BinaryPrimitives.ReadUInt16LittleEndian(frame));
                OnMessage(stream, _descriptors[type.Name].Parser.ParseFrom(frame, 2, frame.Length - 2));
            }
        }
        finally
        {
            lock (_clients)
            {
                _clients.Remove(stream);
            }
            tcp.Close();
        }
    }

    private void OnMessage(Stream client, IMessage msg)
    {
        log(string.Format("recv {0} {1}", msg.Descriptor.Name, JsonFormatter.Default.Format(msg)));
        lock (_received)
        {
            _received.Add(msg);
            Monitor.PulseAll(_received);
        }
        try
        {
            // A push from a test waits until the whole answer is out, as it would follow it on one connection.
            lock (client)
            {
                foreach (IMessage answer in FindReply(msg)?.Invoke(msg) ?? Enumerable.Empty<IMessage>())
                {
                    Send(client, answer);
                }
            }
        }
        catch (Exception e) when (!(e is IOException))
        {
            log(string.Format("error answering {0}: {1}", msg.Descriptor.Name, e.Message));
        }
    }

    /// <summary>
    /// Pushes a message to every connected client.
    /// </summary>
    public void Send(IMessage msg)
    {
        lock (_clients)
        {
            foreach (Stream client in _clients)
            {
                Send(client, msg);
            }
        }
    }

    private void Send(Stream client, IMessage msg)
    {
        byte[] body = msg.ToByteArray();
        var frame = new byte[body.Length + 4];
        BinaryPrimitives.WriteInt16LittleEndian(frame, (short)(body.Length + 2));
        BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(2), ProtoId.GetProtoId(msg.GetType()));
        body.CopyTo(frame, 4);
        lock (client)
        {
            client.Write(frame);
        }
        log(string.Format("send {0} {1}", msg.Descriptor.Name, JsonFormatter.Default.Format(msg)));
    }

    /// <summary>
    /// Every message received so far, oldest first.
    /// </summary>
    public List<IMessage> received
    {
        get
        {
            lock (_received)
            {
                return new List<IMessage>(_received);
            }
        }
    }

    /// <summary>
    /// Waits for the oldest received T not returned by an earlier call, or throws TimeoutException.
    /// </summary>
    public T WaitFor<T>(int timeoutMs = 5000) where T : IMessage
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        lock (_received)
        {
            while (true)
            {
                foreach (IMessage msg in _received)
                {
                    if (msg is T found && _taken.Add(msg))
                    {
                        return found;
                    }
                }
                TimeSpan left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(_received, left))
                {
                    throw new TimeoutException("no " + typeof(T).Name + " received");
                }
            }
        }
    }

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
