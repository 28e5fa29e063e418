/*
 * Wraps the QuickSDK listener. It starts the SDK, logs in, reports the player's role, places
 * currency and month-card orders, and turns SDK callbacks into game actions. Login results reach
 * the game through the onLogin event, and a logout sends the game back to its login flow. Payment
 * callbacks are only logged; each order carries a server callback URL instead. The role built by
 * SetGameRole is kept and passed with every order, so it needs to be set before Pay or
 * BuyMonthCard.
 */
using quicksdk;
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class QuickPay : QuickSDKListener
{
    private static QuickPay _inst;

    /// <summary>
    /// Returns the instance stored in Awake, or searches the scene for one if accessed before Awake
    /// has run.
    /// </summary>
    public static QuickPay inst
    {
        get
        {
            if(_inst == null)
            {
                _inst = FindObjectOfType<QuickPay>();
            }
            return _inst;
        }
    }

    private GameRoleInfo _roleInfo;
    /// <summary>
    /// Shared by onFailed and onInitFailed, so whichever failure arrives first triggers the single
    /// login retry.
    /// </summary>
    private bool isFirst = true;

    public event System.Action<UserInfo> onLogin;

    private void Awake()
    {
        _inst = this;
    }

    public void Init()
    {
        QuickSDK.getInstance().setListener(this);
    }

    public void Login()
    {
        QuickSDK.getInstance().login();
    }

    public void SetGameRole()
    {
        var server = ModelLogin.inst.server;

        // Builds a new role on each call from the player's diamond balance, the player's name and
        // the current server; the other fields are fixed values.
        _roleInfo = new GameRoleInfo();
        _roleInfo.gameRoleBalance = ModelPlayer.inst.info.Diamond.ToString();
        _roleInfo.gameRoleID = "only1";
        _roleInfo.gameRoleLevel = "1";
        _roleInfo.gameRoleName = ModelPlayer.inst.info.Name;
        _roleInfo.serverID = server.ServerId;
        _roleInfo.serverName = server.ServerName;
        _roleInfo.vipLevel = "no vip";
        _roleInfo.partyName = "no party";
        _roleInfo.roleCreateTime = "";
        QuickSDK.getInstance().enterGame(_roleInfo);
    }

    public void Pay(ChargeConfigItem item)
    {
        var order = new OrderInfo();
        // The config id fills the goods id, the CP order id and the extra params, so the pay
        // callbacks log it back as extraParam.
        order.goodsID = item.id.ToString();
        order.goodsName = "卡牌嘻游血钻";
        order.goodsDesc = string.Format("{0}个血钻", item.xuezuan);
        order.count = 1;
        order.amount = item.price;
        // Currency orders notify the server's /pay path, while BuyMonthCard uses /monthCard.
        order.callbackUrl = string.Format("http://{0}/pay", ModelLogin.inst.server.HTTPHost);
        order.cpOrderID = item.id.ToString();
        order.extrasParams = item.id.ToString();
        QuickSDK.getInstance().pay(order, _roleInfo);
    }

    public void BuyMonthCard(YuekaConfigItem item)
    {
        var order = new OrderInfo();
        order.goodsID = item.id.ToString();
        order.goodsName = "卡牌嘻游月卡";
        order.goodsDesc = item.name;
        order.count = 1;
        order.amount = item.price;
        order.callbackUrl = string.Format("http://{0}/monthCard", ModelLogin.inst.server.HTTPHost);
        order.cpOrderID = item.id.ToString();
        order.extrasParams = item.id.ToString();
        QuickSDK.getInstance().pay(order, _roleInfo);
    }

    void OnApplicationQuit()
    {
        // Asks the SDK to exit; onExitSuccess then quits the application.
        QuickSDK.getInstance().exitGame();
    }


    /// <summary>
    /// 退出游戏成功
    /// </summary>
    public override void onExitSuccess()
    {
        Application.Quit();
    }


    /// <summary>
    /// 错误信息(方法执行失败回调统一接口)（在主线程回调）
    /// </summary>
    /// <param name="message">方法名:错误描述</param>
    public override void onFailed(string message)
    {
        Debug.LogErrorFormat("on failed {0}", message);
        // Only the first failure retries login; later failures are just logged.
        if (isFirst)
        {
            Login();
            isFirst = false;
        }
    }

    /// <summary>
    /// 初始化失败 
    /// </summary>
    public override void onInitFailed(ErrorMsg message)
    {
        Debug.LogErrorFormat("on init failed {0}", message.errMsg);
        if (isFirst)
        {
            Login();
            isFirst = false;
        }
        else
        {
            onLogin?.Invoke(null);
        }
    }

    /// <summary>
    /// 初始化成功 
    /// </summary>
    public override void onInitSuccess()
    {
        Debug.Log("on quick sdk init success");
    }

    /// <summary>
    /// 登录失败 
    /// </summary>
    public override void onLoginFailed(ErrorMsg errMsg)
    {
        Debug.LogErrorFormat("on login failed {0}", errMsg.errMsg);
    }

    /// <summary>
    /// 登录成功 
    /// </summary>
    /// <param name="userInfo">UserInfo.cs</param> 
    public override void onLoginSuccess(UserInfo userInfo)
    {
        Debug.Log("on login success " + userInfo.uid);
        // Passes the SDK user to onLogin subscribers; login failures are only logged and raise
        // nothing.
        onLogin?.Invoke(userInfo);
    }

    /// <summary>
    /// 登出（在主线程回调）
    /// （此回调方法只有当游戏需要显示登录界面的时候才调用）
    /// </summary>
    public override void onLogoutSuccess()
    {
        Debug.Log("on logout success");
        ModelLogin.inst.ReturnLogin();
    }

    /// <summary>
    /// 取消支付 
    /// </summary>
    /// <param name="payResult">PayResult.cs</param> 
    public override void onPayCancel(PayResult payResult)
    {
        Debug.LogFormat("取消支付{0}", payResult.extraParam);
    }

    /// <summary>
    /// 支付失败 
    /// </summary>
    /// <param name="payResult">PayResult.cs</param> 
    public override void onPayFailed(PayResult payResult)
    {
        Debug.LogFormat("支付失败{0}", payResult.extraParam);
    }

    /// <summary>
    /// 支付成功(调用SDK支付后，只代表支付行为完成，需要等待服务器发货成功后才算支付成功)
    /// </summary>
    /// <param name="payResult">PayResult.cs</param> 
    public override void onPaySuccess(PayResult payResult)
    {
        Debug.LogFormat("支付成功{0}", payResult.extraParam);
    }

    public override void onSucceed(string infos)
    {
        Debug.LogFormat("on succeed {0}", infos);
    }

    /// <summary>
    /// 切换帐号成功
    /// </summary>
    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        Debug.LogFormat("切换账号成功{0} ", userInfo.userName);
    }
}
