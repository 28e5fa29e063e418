// Stand-in for the QuickSDK plug-in's listener and data classes (quicksdk).
using UnityEngine;

namespace quicksdk
{
    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg message);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
        public abstract void onSucceed(string infos);
        public abstract void onFailed(string message);
    }

    public class ErrorMsg
    {
        public string errMsg;
    }

    public class UserInfo : ErrorMsg
    {
        public string uid;
        public string userName;
        public string token;
    }

    public class PayResult
    {
        public string extraParam;
    }

    public class OrderInfo
    {
        public string goodsID;
        public string goodsName;
        public string goodsDesc;
        public string cpOrderID;
        public string callbackUrl;
        public string extrasParams;
        public double amount;
        public int count;
    }

    public class GameRoleInfo
    {
        public string serverName;
        public string serverID;
        public string gameRoleName;
        public string gameRoleID;
        public string gameRoleBalance;
        public string vipLevel;
        public string gameRoleLevel;
        public string partyName;
        public string roleCreateTime;
    }
}
