/*
 * Adapts a pay SDK to GameCenterBase, with a login step in front of purchasing. Initialize creates
 * and initialises the pay manager with AppId and AppKey, then subscribes to its login-finished and
 * pay-finished events. Pay records the product id. If the user is not logged in, it sets
 * IsContinuePay and starts a login. The login handler then either schedules the purchase 1.5 s
 * later or reports failure. A pay-finished event with Arg0 == 0 reports success for the recorded
 * product id.
 */
using System;
using UnityEngine;
using MiPay.Api;
using MiPay.Android;

namespace MaxGameCenterPlugin.XiaoMi
{
    [Serializable]
    public class XiaoMiGameCenter : GameCenterBase
    {
        [Header("小米游戏中心配置")]
        [Tooltip("游戏ID")]
        public string AppId;
        [Tooltip("游戏KEY")]
        public string AppKey;

        /// <summary>
        /// True only while a purchase is waiting on a login that Pay started; the login handler
        /// clears it on either outcome.
        /// </summary>
        bool IsContinuePay;

        MiPayMananger payMananger;
        /// <summary>
        /// Only the latest id is kept, so a second Pay before the first finishes makes a success
        /// report name the later product.
        /// </summary>
        private string CurBuyProductId;
        void Start()
        {
        }

        public override void Initialize()
        {
            payMananger = new MiPay.Api.MiPayMananger();
            payMananger.InitMiPayMananger(AppId, AppKey);

            payMananger.OnfinishLoginProcess += (sender, args) =>
            {
                Debug.Log("MiAppOnfinishLoginProcess: Arg0: " + args.Arg0 + " Message:" + args.Message);
                var result = "OnfinishLoginProcess:" + args.Message;
                // Arg0 == 0 is treated as a successful login; any other value goes to the error
                // callback.
                if (args.Arg0 == 0 && LoginSuccessCallback != null)
                {
                    LoginSuccessCallback(result);
                }
                else if (args.Arg0 != 0 && LoginErrorCallback != null)
                {
                    LoginErrorCallback(result);
                }
                if (args.Arg0 == 0 && IsContinuePay)
                {
                    IsContinuePay = false;
                    // MonoBehaviour.Invoke finds continuePay by its name string, so renaming that
                    // method stops the resumed purchase without a compile error.
                    Invoke("continuePay", 1.5f);
                }
                else if (IsContinuePay)
                {
                    // The purchase waited on this login, which failed: it is dropped and reported.
                    IsContinuePay = false;
                    if (PayFailCallback != null)
                    {
                        PayFailCallback(result);
                    }
                }
            };

            payMananger.OnfinishPayProcess += (sender, args) => 
            {
                // The args are cast to MiFinishLoginArgs, and any other type throws
                // InvalidCastException. A nonzero Arg0 calls neither callback.
                if (((MiFinishLoginArgs)args).Arg0 == 0 && PaySuccessCallback != null)
                {
                    PaySuccessCallback(CurBuyProductId, "OnfinishPayProcess");
                }
            };
        }

        private void continuePay()
        {
            Debug.Log("continuePay");
            // It buys CurBuyProductId as it stands 1.5 s after login, with quantity 1.
            payMananger.MiSdkBuy(CurBuyProductId, 1, null);
        }

        public override void Pay(string productId)
        {
            CurBuyProductId = productId;
            if (!payMananger.IsMISdkLogin())
            {
                IsContinuePay = true;
                payMananger.MiSdkLogin();
            }
            else
            {
                payMananger.MiSdkBuy(productId, 1, null);
            }
        }

        public override void Login()
        {
            payMananger.MiSdkLogin();
        }

        public override void Logout()
        {
            payMananger.MISdkLogout();
        }
    }
}
