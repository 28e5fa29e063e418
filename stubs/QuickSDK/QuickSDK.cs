// Stand-in for the QuickSDK plug-in (quicksdk): signs in the user named by Resources/quicksdk.json
// ({"uid": "..."}) with a fresh token; there is no payment service here, so every order answers
// unpaid. Callbacks reach the listener on the main thread a frame later, as the SDK's messages do.
using System;
using System.Collections;
using UnityEngine;

namespace quicksdk
{
    public class QuickSDK
    {
        [Serializable]
        private class Setting
        {
            public string uid;
        }

        private static QuickSDK _instance;
        private static bool _approveNextPay;
        private QuickSDKListener _listener;

        public static QuickSDK getInstance()
        {
            if (_instance == null)
                _instance = new QuickSDK();
            return _instance;
        }

        // Only tests call this: the next order answers paid instead of failed.
        public static void ApproveNextPayForTest()
        {
            _approveNextPay = true;
        }

        public void setListener(QuickSDKListener listener)
        {
            _listener = listener;
        }

        public void login()
        {
            var asset = Resources.Load<TextAsset>("quicksdk");
            var setting = asset == null ? null : JsonUtility.FromJson<Setting>(asset.text);
            if (setting == null || string.IsNullOrEmpty(setting.uid))
            {
                Send(l => l.onLoginFailed(new ErrorMsg { errMsg = "login: no uid in quicksdk setting" }));
                return;
            }
            var user = new UserInfo { uid = setting.uid, userName = setting.uid, token = Guid.NewGuid().ToString("N") };
            Send(l => l.onLoginSuccess(user));
        }

        public void enterGame(GameRoleInfo roleInfo)
        {
            Debug.LogFormat("quicksdk enterGame {0} on {1}", roleInfo.gameRoleName, roleInfo.serverName);
        }

        public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
        {
            var result = new PayResult { extraParam = orderInfo.extrasParams };
            bool paid = _approveNextPay;
            _approveNextPay = false;
            if (paid)
                Send(l => l.onPaySuccess(result));
            else
                Send(l => l.onPayFailed(result));
        }

        // No channel exit dialog here, so there is nothing to confirm.
        public void exitGame()
        {
        }

        // The plug-in answers 0 off Android and iOS.
        public int channelType()
        {
            return 0;
        }

        private void Send(Action<QuickSDKListener> callback)
        {
            if (_listener == null)
            {
                Debug.LogError("quicksdk: no listener set");
                return;
            }
            _listener.StartCoroutine(Deliver(_listener, callback));
        }

        private static IEnumerator Deliver(QuickSDKListener listener, Action<QuickSDKListener> callback)
        {
            yield return null;
            callback(listener);
        }
    }
}
