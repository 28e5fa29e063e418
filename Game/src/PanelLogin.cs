/*
 * Drives login through three states. Opening resets to Login, where Refresh starts the SDK login
 * at once and hides the manual controls. The SDK callback posts account and token to the login
 * server, and its reply of servers plus token moves the panel to ShowServers and connects to the
 * first server. ModelLogin.onLogin then either switches to Game or disconnects and returns to
 * Login, which starts another SDK login. In Game, the begin button needs the agreement toggle
 * before entering battle, adventure or main state.
 */
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.UI;
using quicksdk;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.Networking;
using Framework.LoadScene;

public class PanelLogin : UIPanel
{
    public Button _btnLogin;

    public InputField _inputLogin;

    public Dropdown _ipDropdown;

    public GameObject login;

    public GameObject game;

    public UIList serverList;

    public Button btnBegin;
    public Button btnUserAgreement;
    public Toggle toggleUserAgreement;
    public GameObject loginShow;

    public GameObject bgShenhe;

    private enum ELoginState
    {
        Login,
        ShowServers,
        Game,
    }
    /// <summary>
    /// Refresh maps this onto which of the login, game and server-list roots is active.
    /// </summary>
    ELoginState _state = ELoginState.Login;

    [Serializable]
    class Reply
    {
        public GameServer[] Servers;
        public string Token;
    }
    /// <summary>
    /// Null until a login request succeeds and reset by ShowLogin; Refresh reads it in ShowServers,
    /// so it must be set before that state.
    /// </summary>
    Reply _reply = null;

    string _account;

    string _channel = string.Empty;

    [Serializable]
    public class LoginServer
    {
        public string ServerAddr;
    }
    /// <summary>
    /// Loaded from the server resource in Awake; both login paths post to its address, which
    /// changes when the dropdown selection changes.
    /// </summary>
    LoginServer _loginServer;

    const string IP_VALUE_KEY = "ip value";

    const bool IS_SHENHE = false;
    protected override void Awake()
    {
        base.Awake();

        bgShenhe.SetActive(false);

        _btnLogin.onClick.AddListener(OnBtnLoginClick);
        btnBegin.onClick.AddListener(OnBtnBeginClick);
        btnUserAgreement.onClick.AddListener(OnBtnUserAgreementClick);

        TextAsset textAsset = Resources.Load<TextAsset>("server");
        _loginServer = JsonUtility.FromJson<LoginServer>(textAsset.text);

        _ipDropdown.ClearOptions();
        _ipDropdown.AddOptions(new List<string> { "外网测试2服", "外网测试1服", "本地测试服", "外网测试2服"});
        _ipDropdown.onValueChanged.AddListener(OnSelectAddr);

        int ipSelect = PlayerPrefs.GetInt(IP_VALUE_KEY, 0);
        // The dropdown fires onValueChanged only when the index actually changes. A stored 0
        // therefore keeps the address from the resource, while any other stored index switches to
        // that entry of GameConst.ServerList.
        _ipDropdown.value = ipSelect;
    }

    void OnSelectAddr(int index)
    {
        _loginServer.ServerAddr = GameConst.ServerList[_ipDropdown.value];
    }

    void OnSDKLogin(UserInfo info)
    {
        if(info != null)
        {
            _account = info.uid;
            _channel = QuickSDK.getInstance().channelType().ToString();
            // The SDK path sends isSDK=1 with the SDK token; the account is the SDK uid and the
            // channel is the SDK channel type.
            StartCoroutine(StartLogin(true, _loginServer.ServerAddr, info.token));
        }
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelLogin.inst.onLogin += OnLogin;

        if(QuickPay.inst != null)
        {
            QuickPay.inst.onLogin += OnSDKLogin;
        }
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelLogin.inst.onLogin -= OnLogin;

        if(QuickPay.inst != null)
        {
            QuickPay.inst.onLogin -= OnSDKLogin;
        }
    }

    void OnGameCenterLogin(ILocalUser userInfo)
    {
        if (userInfo.authenticated)
        {
            _account = userInfo.id;
            _channel = "ios";
            // This path sends no token (posted as an empty string) and isSDK=0.
            StartCoroutine(StartLogin(false, _loginServer.ServerAddr, null));
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("认证失败,请检查登录账号");
        }
    }

    void OnLogin(int code)
    {
        // Success tags the role with the payment SDK and shows the begin controls. Any other code
        // drops the connection and goes back to Login, whose Refresh immediately starts a new SDK
        // login.
        if (code == 0)
        {
            QuickPay.inst.SetGameRole();
            _state = ELoginState.Game;
            Refresh();
        }
        else
        {
            Debug.LogErrorFormat("verify login error {0}", code);
            NetworkManager.inst.Disconnect();
            _state = ELoginState.Login;
            Refresh();
        }
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        _inputLogin.text = LocalData.Account;

        ShowLogin();
        
        toggleUserAgreement.isOn = (PlayerPrefs.GetInt("toggleUserAgreement", 0) == 1);
    }

    void Refresh()
    {
        login.SetActive(_state == ELoginState.Login);
        game.SetActive(_state == ELoginState.Game);
        serverList.gameObject.SetActive(_state == ELoginState.ShowServers);

        // Connects to the first server in the reply automatically; with an empty list the panel
        // stays in ShowServers without connecting.
        if (_state == ELoginState.ShowServers && _reply.Servers.Length > 0)
        {
            ConnectServer(_reply.Servers[0]);
        }

        if (_state == ELoginState.Login)
        {
            // Entering Login starts the SDK login right away, so the manual account field, button
            // and server dropdown are hidden.
            OnBtnLoginClick();
            _btnLogin.gameObject.SetActive(false);
            _inputLogin.gameObject.SetActive(false);
            _ipDropdown.gameObject.SetActive(false);
        }
    }

    void ConnectServer(GameServer server)
    {
        // The game-server account is channel plus account, e.g. channel ios and id 123 give
        // ios123; a false return restarts login.
        if (!ModelLogin.inst.EnterGameServer(_reply.Token, _channel + _account, server))
        {
            ShowLogin();
        }
    }

    void ShowLogin()
    {
        _reply = null;
        _state = ELoginState.Login;
        this.Refresh();
    }

    void OnBtnUserAgreementClick()
    {
        PanelManager.inst.OpenPanel<PanelUserAgreement>();
    }
    //登录按钮
    void OnBtnBeginClick()
    {
        // Entry is blocked until the agreement toggle is on; OnOpen restores the toggle from
        // PlayerPrefs, which is set once entry goes ahead.
        if(!toggleUserAgreement.isOn)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("请阅读用户协议");
            return;
        }

        ShowLoading();
    }

    void ShowLoading()
    {
        ShowEnterState();
    }

    void ShowEnterState()
    {
        PlayerPrefs.SetInt("toggleUserAgreement", 1);

        // An ongoing battle takes priority over an unpaused adventure, which takes priority over
        // the main screen.
        if (ModelBattle.inst.battleInfo != null)
        {
            GameStateManager.inst.EnterState(GameState.Battle);
        }
        else if (ModelAdventure.inst.adventureInfo != null && !ModelAdventure.inst.adventureInfo.IsPause)
        {
            GameStateManager.inst.EnterState(GameState.Adventure);
        }
        else
        {
            GameStateManager.inst.EnterState(GameState.Main);
        }
    }

    void OnBtnLoginClick()
    {
        QuickPay.inst.Login();
    }

    /// <summary>
    /// isSDK 表明sdk登陆;
    /// 否则表明游戏中心登陆;
    /// </summary>
    IEnumerator StartLogin(bool isSDK, string addr, string token)
    {
        WWWForm form = new WWWForm();
        form.AddField("account", _account);
        form.AddField("isSDK", isSDK ? 1 : 0);
        form.AddField("token", token == null ? "" : token);
        form.AddField("channel", _channel == null ? "" : _channel);
        

        string url = string.Format("http://{0}/login", addr);

        using UnityWebRequest webRequest = UnityWebRequest.Post(url, form);
        Debug.LogFormat("request login {0}", url);
        yield return webRequest.SendWebRequest();
        // Failures are only logged; the state stays Login and nothing retries here.
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.LogError(webRequest.error);
        }
        else
        {
            try
            {
                if (webRequest.downloadHandler == null)
                {
                    Debug.LogErrorFormat("login response error");
                    yield break;
                }

                _reply = JsonUtility.FromJson<Reply>(webRequest.downloadHandler.text);
                if (_reply == null || _reply.Servers == null)
                {
                    Debug.LogErrorFormat("unmarshal json error {0}", webRequest.downloadHandler.text);
                    yield break;
                }


                // Refresh runs inside the try, so an exception while connecting is caught and
                // logged along with the response text.
                _state = ELoginState.ShowServers;
                Refresh();
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("login response err {0};\n {1}", e, webRequest.downloadHandler.text);
            }
        }
    }
}
