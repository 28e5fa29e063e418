/*
 * These are unit-level checks of framework pieces the jobs depend on. They cover protocol ids,
 * message framing, TCP frame cutting, CSV config parsing, panel stacking, list reuse, state
 * machine order, login branches and local date conversion. Some tests boot the game through
 * GameTest, while others build the objects directly with no server. Listeners reads an event's
 * backing delegate by reflection, so tests can check that panels add and remove their handlers in
 * balance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Framework;
using Framework.Config;
using Framework.UI;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    static int Listeners(object owner, string eventName)
    {
        // A field-like event stores its delegate in a private instance field with the event's
        // name. With no subscribers the field is null and the count is 0.
        var field = owner.GetType().GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);
        return (field.GetValue(owner) as Delegate)?.GetInvocationList().Length ?? 0;
    }

    [Fact]
    public void ProtoId_MapsEveryIdBothWaysAndRefusesUnknowns()
    {
        // Ids 0 through 162 must round-trip from id to type and back; 163 is the first id with no
        // type.
        for (ushort id = 0; id <= 162; id++)
            Assert.Equal(id, ProtoId.GetProtoId(ProtoId.GetProtoType(id)));
        Assert.ThrowsAny<Exception>(() => ProtoId.GetProtoType(163));
        Assert.ThrowsAny<Exception>(() => ProtoId.GetProtoId(typeof(string)));
    }

    [Fact]
    public void NetworkManager_FramesLittleEndianAndDispatchesByType()
    {
        // A raw listener on a free loopback port plays the server, so bytes can be read and
        // written exactly.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var net = new GameObject("NetworkManager").AddComponent<NetworkManager>();
        net.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using var peer = listener.AcceptTcpClient();
        listener.Stop();
        Until(() => net.networkState == NetworkManager.ENetworkState.Connected, "connected");

        // Frames past the 4096-byte send buffer make it start over at 0; each still goes out whole.
        var names = Enumerable.Range(0, 6).Select(i => new string((char)('a' + i), 1000)).ToList();
        foreach (var name in names)
            net.Send(new C2SChangeName { Name = name });
        var stream = peer.GetStream();
        var head = new byte[4];
        foreach (var name in names)
        {
            stream.ReadExactly(head);
            // Each frame starts with a little-endian Int16 length and then a UInt16 message id;
            // the length counts the id plus the body.
            Assert.Equal(ProtoId.GetProtoId(typeof(C2SChangeName)), BitConverter.ToUInt16(head, 2));
            // The body is therefore the length minus the 2 id bytes.
            var body = new byte[BitConverter.ToInt16(head, 0) - 2];
            stream.ReadExactly(body);
            Assert.Equal(name, C2SChangeName.Parser.ParseFrom(body).Name);
        }

        string got = null;
        Action<S2CChangeName> handler = m => got = m.Name;
        net.RegisterMessageHandler(handler);
        void Push(string name)
        {
            var body = new S2CChangeName { Name = name }.ToByteArray();
            // Push writes the same layout the client sends: a length covering id plus body, then
            // the id, then the body.
            stream.Write(BitConverter.GetBytes((short)(body.Length + 2)).Concat(BitConverter.GetBytes(ProtoId.GetProtoId(typeof(S2CChangeName)))).Concat(body).ToArray());
        }
        Push("first");
        Until(() => got == "first", "S2CChangeName dispatched");
        // With its last handler gone a message is dropped, and the next handler gets the next one.
        net.UnregisterMessagehandler(handler);
        Push("dropped");
        // A fifth of a second of frames lets the client read the unhandled frame before the
        // handler returns.
        Engine.Run(0.2f);
        net.RegisterMessageHandler(handler);
        Push("second");
        Until(() => got == "second", "S2CChangeName after re-registering");
    }

    [Fact]
    public void TcpClient_CutsFramesSplitAcrossReadsAndJoinedInOne()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var frames = new BlockingCollection<string>();
        var errors = new BlockingCollection<Exception>();
        var client = new Framework.TcpClient(errors.Add);
        // The callback gets the read buffer and the frame's length, and only that many bytes are
        // hex-encoded.
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, (bytes, length) => frames.Add(Convert.ToHexString(bytes, 0, length)), () => { });
        using (var peer = listener.AcceptTcpClient())
        {
            listener.Stop();
            // NoDelay sends each small write at once, so the pieces arrive in separate reads.
            peer.NoDelay = true;
            var stream = peer.GetStream();
            // A 2-byte length of 3 and then 3 body bytes, written in pieces of 1, 3 and 1 bytes so
            // that both the length and the body are split across reads.
            byte[] split = { 3, 0, 0xA1, 0xA2, 0xA3 };
            foreach (var (offset, count) in new[] { (0, 1), (1, 3), (4, 1) })
            {
                stream.Write(split, offset, count);
                Thread.Sleep(50);
            }
            // Two frames in one write: a length of 1 with B1, then a length of 2 with C1C2. This
            // client's header holds only the length, with no id.
            stream.Write(new byte[] { 1, 0, 0xB1, 2, 0, 0xC1, 0xC2 });
            string Next() => frames.TryTake(out var f, 2000) ? f : "none";
            Assert.Equal(new[] { "A1A2A3", "B1", "C1C2" }, new[] { Next(), Next(), Next() });
        }
        // Disposing the peer closes the socket, and the client must report it as a
        // SocketException.
        Assert.True(errors.TryTake(out var error, 2000) && error is SocketException, "a closed peer is reported");
        client.Disconnect();
    }

    [Fact]
    public void ConfigLoader_ReadsQuotesArraysAndEmptyCells()
    {
        var culture = CultureInfo.CurrentCulture;
        // German formats decimals with a comma, so reading 0.5 and 1.25 correctly shows the parse
        // does not follow the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // The text has a byte order mark, a quoted name with a comma and doubled quotes,
            // pipe-separated arrays, empty cells, a blank line, a "note" row and a short row for
            // 102.
            ConfigLoader.Load("\uFEFFid,name,buffCost,var,upEffect2,goldGain,anim\r\n"
                + "101,\"Hall, \"\"big\"\"\",500|1000,0.5|1.25,a|b,,\r\n\r\nnote,x\r\n102,,,,,7",
                typeof(BuildingConfig), typeof(BuildingConfigItem));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        // Only 101 and 102 become items; neither the blank line nor the note row adds one.
        Assert.Equal(2, BuildingConfig.Count);
        var hall = BuildingConfig.GetItem(101);
        Assert.Equal("Hall, \"big\"", hall.name);
        Assert.Equal(new[] { 500, 1000 }, hall.buffCost);
        Assert.Equal(new[] { 0.5f, 1.25f }, hall.var);
        Assert.Equal(new[] { "a", "b" }, hall.upEffect2);
        // An empty cell gives an empty array for an array field and "" for a string.
        Assert.Empty(hall.goldGain);
        Assert.Equal("", hall.anim);
        var other = BuildingConfig.GetItem(102);
        Assert.Equal(("", 0), (other.name, other.unlockLevel));
        Assert.Empty(other.buffCost);
        // goldWarehouse is not in the header at all, yet it still comes out as an empty array.
        Assert.Empty(other.goldWarehouse);
        Assert.Equal(new[] { 7 }, other.goldGain);
    }

    [Fact]
    public void PanelManager_ReopensClosesAndStacksWithListenersBalanced()
    {
        Boot();
        var panels = PanelManager.inst;
        // Before the panel is opened, GetPanel returns null.
        var first = panels.GetPanel<PanelTopMessage>();
        var again = panels.OpenPanel<PanelTopMessage>();
        panels.OpenPanel<PanelUserAgreement>();
        Engine.Frame(0.02f);
        Assert.True(first == null && again != null);
        // Opening the panel once subscribes exactly one top-message handler.
        Assert.Equal(1, Listeners(ModelMessage.inst, "onShowTopMessage"));
        // Layer 0 panels in open order, then the top message's layer above them.
        var root = again.transform.parent;
        Assert.Equal(new[] { "PanelLogin", "PanelUserAgreement", "PanelTopMessage" },
            Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name.Replace("(Clone)", "")));

        panels.ClosePanel<PanelTopMessage>();
        // A second close of an already closed panel must change nothing.
        panels.ClosePanel<PanelTopMessage>();
        Assert.Null(panels.GetPanel<PanelTopMessage>());
        Assert.Equal(0, Listeners(ModelMessage.inst, "onShowTopMessage"));
        // The login panel is still open and keeps its one onLogin handler.
        Assert.Equal(1, Listeners(ModelLogin.inst, "onLogin"));

        panels.CloseAll();
        Engine.Frame(0.02f);
        // After CloseAll and a frame, the panel root has no children left.
        Assert.Equal(0, root.childCount);
        Assert.Equal(0, Listeners(ModelLogin.inst, "onLogin"));
        // Closing everything leaves no onLogin handler on either model.
        Assert.Equal(0, Listeners(QuickPay.inst, "onLogin"));
    }

    [Fact]
    public void UIList_GrowsByCloningThenHidesTheRest()
    {
        var list = new GameObject("list").AddComponent<UIList>();
        // The single child serves as the template that Refresh clones.
        new GameObject("item").transform.SetParent(list.transform);
        var seen = new List<GameObject>();
        list.Refresh(3, (i, go) => seen.Add(go));
        Assert.Equal(3, list.transform.childCount);
        Assert.Equal(3, seen.Distinct().Count());
        // Shrinking keeps the surplus children but hides them, so the child count stays at 3 while
        // GetItems returns only the shown ones.
        list.Refresh(1);
        Assert.Equal(3, list.transform.childCount);
        Assert.Equal(new[] { seen[0] }, list.GetItems());
        list.Refresh(2);
        // Growing again reuses the hidden objects in their original order instead of cloning new
        // ones.
        Assert.Equal(seen.Take(2), list.GetItems());
    }

    /// <summary>
    /// The log records fsm.currentState inside OnEnter, which shows that the new state is already
    /// current when it is entered.
    /// </summary>
    sealed class State : IFSMState
    {
        public string Name { get; set; }
        public bool allow = true;
        public Action onEnter;
        public FSMSystem fsm;
        public List<string> log;
        public bool TryEnter(params object[] param) => allow;
        public void OnEnter(params object[] param)
        {
            log.Add(Name + ".enter in " + fsm.currentState);
            onEnter?.Invoke();
        }
        public void OnExit() => log.Add(Name + ".exit");
    }

    [Fact]
    public void FSMSystem_ExitsBeforeEnteringAndKeepsStateOnRefusal()
    {
        var fsm = new FSMSystem();
        var log = new List<string>();
        var states = "A B C".Split(' ').Select(n => new State { Name = n, fsm = fsm, log = log }).ToList();
        states.ForEach(fsm.AddState);
        // Like Init entering Login, B enters C from its own OnEnter.
        states[1].onEnter = () => fsm.EnterState("C");
        states[0].allow = false;

        fsm.EnterState("B");
        fsm.EnterState("C");
        fsm.EnterState("A");
        fsm.EnterState("missing");
        // Entering B logs B's enter, and B's own OnEnter then moves to C, logging B.exit and
        // C.enter. Entering C again exits and re-enters it. A refuses through TryEnter and
        // "missing" is ignored, so neither adds a line.
        Assert.Equal(new[] { "B.enter in B", "B.exit", "C.enter in C", "C.exit", "C.enter in C" }, log);
        Assert.True(fsm.IsInState("C"));
    }

    [Fact]
    public void Login_BeginNeedsTheUserAgreement()
    {
        Boot();
        Until(() => InputDriver.Find("PanelLogin/btnBegin") != null, "the login's game group");
        // PlayerPrefs start empty, so the toggle begins off.
        Assert.False(Find("PanelLogin/toggleUserAgreement").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Click("PanelLogin/btnBegin");
        Engine.Run(1);
        Assert.Contains("请阅读用户协议", TopMessages());
        Assert.True(GameStateManager.inst.IsInState("Login"));
        Assert.Equal(0, PlayerPrefs.GetInt("toggleUserAgreement", 0));
    }

    [Fact]
    public void Login_RefusedByErrorCodeStaysOnLoginAndSignsInAgain()
    {
        // The first login is refused; the second gets no answer.
        int logins = 0;
        // The first login gets error code 3; every later one returns null.
        server.Reply<C2SLogin>(req => logins++ == 0 ? new[] { new S2CLogin { ErrorCode = 3, Session = "s", Account = req.Account } } : null);
        Boot();
        Received<C2SLogin>();
        // A second login request after the refusal shows that the game signs in again.
        Received<C2SLogin>();
        // The begin button must not appear within half a second, because no login succeeded.
        Assert.False(Engine.RunUntil(() => InputDriver.Find("PanelLogin/btnBegin") != null, 0.5f));
        Assert.True(GameStateManager.inst.IsInState("Login"));
    }

    [Fact]
    public void ModelSystem_LocalDatesUseTheZoneOffsetOfThatMoment()
    {
        // Berlin keeps summer time in July, and kept none in January 1970.
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
        // Clearing the culture's cached data also drops the cached local zone, so the new TZ takes
        // effect.
        CultureInfo.CurrentCulture.ClearCachedData();
        try
        {
            long july = new DateTimeOffset(2026, 7, 1, 12, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
            // At 12:00 UTC on 1 July, Berlin is on summer time at +2, so the local date reads
            // 14:00.
            Assert.Equal(new DateTime(2026, 7, 1, 14, 0, 0), ModelSystem.inst.GetDate(july));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            CultureInfo.CurrentCulture.ClearCachedData();
        }
    }
}
