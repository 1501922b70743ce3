/*
 * Bridges C# to a Java payment helper. The constructor builds the helper with the current Unity
 * activity and with this proxy as its listener, and the public methods forward calls to it by Java
 * method name. The Java side reports login and pay results back by calling finishLoginProcess and
 * finishPayProcess, which raise the matching C# events when anyone is subscribed.
 */
using UnityEngine;
using System;

using MiPay.Common;

namespace MiPay.Android
{
    public class MiPayManagerClient : AndroidJavaProxy, IMIPayManager {
        #region IMIPayManager implementation

        public event EventHandler<MiFinishLoginArgs> OnfinishLoginProcess;

        public event EventHandler<EventArgs> OnfinishPayProcess;

        #endregion




        private AndroidJavaObject Manager;

        /// <summary>
        /// The base constructor makes this object a proxy for the named Java listener interface, so
        /// Java calls on that interface land on the lowercase methods below.
        /// </summary>
        public MiPayManagerClient () : base(MIPayUtils.UnityMiSkdLoginListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MIPayUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Passing this hands the Java helper its listener, so it can call back into
            // finishLoginProcess and finishPayProcess.
            Manager = new AndroidJavaObject (MIPayUtils.MiAppApplicationClassName, activity, this);
        }

        public void InitMIPaySdk(string AppID, string AppKey)
        {
            Manager.Call ("InitMiPaySdk", AppID, AppKey);
        }

        public void MiSdkLogin()
        {
            Manager.Call ("MISdkLogin");
        }

        public bool IsMISdkLogin()
        {
            return Manager.Call<bool> ("IsMISdkLogin");
        }

        public void MISdkLogout()
        {
            Manager.Call ("MISdkLogout");
        }

        public void MiSdkBuy(string ItemID, int count)
        {
            Manager.Call ("MiSdkBuy", ItemID, count);
        }

        public void finishLoginProcess(int code, string message) {
            if (OnfinishLoginProcess != null)
            {
                var args = new MiFinishLoginArgs () 
                    { 
                        Arg0 = code,
                        Message = message
                    };

                OnfinishLoginProcess(this, args);
            }
        }

        public void finishPayProcess(int code) {
            if (OnfinishPayProcess != null)
            {
                // The pay result is wrapped in MiFinishLoginArgs even though the event is typed
                // EventArgs, because MiPayMananger casts it back to read the code.
                var args = new MiFinishLoginArgs () 
                    { 
                        Arg0 = code
                    };

                OnfinishPayProcess(this, args);
            }
        }


    }
}
