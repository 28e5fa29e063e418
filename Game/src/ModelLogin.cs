/*
 * Logs in to a game server, keeps the session for reconnecting, and recovers from disconnects.
 * EnterGameServer parses the server address, connects if needed and sends C2SLogin. The reply
 * lands in OnLogin, which stores the session and account and raises onLogin with the error code.
 * OnNetDisconnect reconnects, OnConnect then sends the stored session, and S2CReconnect notifies
 * the models. After too many failures, ReturnLogin drops back to the login state.
 */
using Framework;
using Framework.UI;
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// TCPAddr must be a host and a port joined by a single colon, since EnterGameServer parses it that
/// way.
/// </summary>
[Serializable]
public class GameServer
{
    public string TCPAddr;
    public string ServerName;
    public string ServerId;
    public string HTTPHost;
}

public class ModelLogin : ModelBase<ModelLogin>
{
    public event Action<int> onLogin;

    public GameServer server { get; private set; }

    public string token;
    public string session;
    public string account;

    /// <summary>
    /// Counts reconnect attempts in a row; it is reset when a reconnect succeeds or the limit is passed.
    /// </summary>
    private int _reconnectCount = 0;

    public override void Init()
    {
        NetworkManager.inst.RegisterMessageHandler<S2CLogin>(OnLogin);
        NetworkManager.inst.RegisterMessageHandler<S2CReconnect>(S2CReconnect);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CLogin>(OnLogin);
        NetworkManager.inst.UnregisterMessagehandler<S2CReconnect>(S2CReconnect);
    }

    public void OnLogin(S2CLogin msg)
    {
        // Session and account are stored whatever the error code is, and later reconnects send
        // them.
        session = msg.Session;
        account = msg.Account;

        onLogin?.Invoke(msg.ErrorCode);
    }

    public void OnNetDisconnect(string ip, int port)
    {
        this._reconnectCount++;
        // Attempts one to three reconnect if a session and account exist. The fourth disconnect in
        // a row, or any disconnect with no session or account, resets the count and returns to
        // login.
        if (_reconnectCount <= 3 && !string.IsNullOrEmpty(session) && !string.IsNullOrEmpty(account))
        {
            PanelManager.inst.OpenPanel<PanelReconnect>();
            NetworkManager.inst.Connect(ip, port, OnConnect);
        }
        else
        {
            Debug.LogError("reconnect failed");
            _reconnectCount = 0;
            ReturnLogin();
        }
    }

    public void ReturnLogin()
    {
        NetworkManager.inst.Disconnect();
        // Models are destroyed and the login state is entered only when not already at login, so
        // repeated calls there only disconnect.
        if (!GameStateManager.inst.IsInState(GameState.Login))
        {
            GameManager.inst.DestroyModels();
            GameStateManager.inst.EnterState(GameState.Login);
        }
    }

    private void OnConnect()
    {
        if (!string.IsNullOrEmpty(session) && !string.IsNullOrEmpty(account))
        {
            var msg = new C2SReconnect();
            msg.Session = session;
            msg.Account = account;

            NetworkManager.inst.Send(msg);
        }
    }

    private void S2CReconnect(S2CReconnect msg)
    {
        Debug.Log("on reconnected");
        _reconnectCount = 0;
        // notify
        var types = Assembly.GetExecutingAssembly().GetTypes();
        foreach (var type in types)
        {
            // Only types whose direct base is a constructed ModelBase are picked; types that
            // derive further down are skipped.
            if (type.BaseType == null || !type.BaseType.IsGenericType || type.BaseType.GetGenericTypeDefinition() != typeof(ModelBase<>))
            {
                continue;
            }

            var method = type.GetMethod("OnReconnect");
            // The static inst property is read from the base of ModelBase, and its public
            // OnReconnect is then called with no arguments.
            var inst = type.BaseType.BaseType.GetProperty("inst", BindingFlags.Public | BindingFlags.Static).GetGetMethod().Invoke(null, null);
            method.Invoke(inst, null);
        }

        PanelManager.inst.ClosePanel<PanelReconnect>();
    }

    public bool EnterGameServer(string token, string account, GameServer server)
    {
        if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(account))
        {
            Debug.LogErrorFormat("account or token can't be null {0} ", account);
            return false;
        }

        {
            // An address like host:7000 splits into two parts; an address with more or fewer
            // colons is rejected.
            var addrParts = server.TCPAddr.Split(':');
            if (addrParts.Length != 2)
            {
                Debug.LogErrorFormat("server address error {0}", server.TCPAddr);
                return false;
            }

            var ip = addrParts[0];
            var port = 0;
            if (!int.TryParse(addrParts[1], out port))
            {
                Debug.LogErrorFormat("server address error {0}", server.TCPAddr);
                return false;
            }

            // The account argument is not stored here; the account field is set only by OnLogin.
            this.server = server;
            this.token = token;

            if (NetworkManager.inst.networkState == NetworkManager.ENetworkState.Connected)
            {
                var msg = new C2SLogin();
                msg.Token = token;
                msg.Account = account;
                NetworkManager.inst.Send(msg);
            }
            else
            {
                NetworkManager.inst.Connect(ip, port, () =>
                {
                    var msg = new C2SLogin();
                    msg.Token = token;
                    msg.Account = account;
                    NetworkManager.inst.Send(msg);
                });
            }
        }

        // True means the login was sent, or queued behind the connect; it does not mean the login
        // succeeded. The outcome comes through onLogin.
        return true;
    }
}
