// Stand-in for the Java game centers behind BelvoNia (MzGameCenter) and MiPay (XiaoMi's
// MiAppApplication), so sign-in and billing run without them: sign-in logs in Device's one local account
// (MiPay's fails while Device.FailLogins is set), and billing answers unpaid unless Device.Paid is set.
using System;
using UnityEngine;

namespace com.alvalor.gamecenter.untiy.sdk
{
    public class MzGameCenter
    {
        /// <summary>
        /// The answer for a purchase the player cancelled (MzGCPayResultCode.PAY_ERROR_CANCEL).
        /// </summary>
        public const int PayCancelled = 2;

        readonly AndroidJavaProxy listener;

        public MzGameCenter(AndroidJavaObject activity, string id, string key, string secret, AndroidJavaProxy listener)
        {
            this.listener = listener;
        }

        public void Login()
        {
            Device.Post(() => listener.Invoke("onLoginSuccess", Device.AccountName, Device.AccountUid, Guid.NewGuid().ToString("N")));
        }

        public void Logout()
        {
            Device.Post(() => listener.Invoke("onLogout"));
        }

        public void Pay(string totalPrice, string productId, string userInfo, string subject, string body, string unit)
        {
            Device.Post(() =>
            {
                if (Device.Paid)
                {
                    listener.Invoke("onPaySuccess", productId, "paid");
                }
                else
                {
                    listener.Invoke("onPayFaild", PayCancelled, "cancelled");
                }
            });
        }
    }
}

namespace com.max.mipay
{
    /// <summary>
    /// Reports with XiaoMi's codes: 0 for success, -18004 for a purchase the player cancelled.
    /// </summary>
    public class MiAppApplication
    {
        public const int Success = 0;
        public const int PayCancelled = -18004;
        public const int LoginFailed = -1;

        readonly AndroidJavaProxy listener;
        bool loggedIn;

        public MiAppApplication(AndroidJavaObject activity, AndroidJavaProxy listener)
        {
            this.listener = listener;
        }

        public void InitMiPaySdk(string appId, string appKey)
        {
        }

        public void MISdkLogin()
        {
            Device.Post(() =>
            {
                loggedIn = !Device.FailLogins;
                listener.Invoke("finishLoginProcess", loggedIn ? Success : LoginFailed, loggedIn ? Device.AccountUid : "cancelled");
            });
        }

        public bool IsMISdkLogin()
        {
            return loggedIn;
        }

        public void MISdkLogout()
        {
            loggedIn = false;
        }

        public void MiSdkBuy(string itemId, int count)
        {
            Device.Post(() => listener.Invoke("finishPayProcess", Device.Paid ? Success : PayCancelled));
        }
    }
}
