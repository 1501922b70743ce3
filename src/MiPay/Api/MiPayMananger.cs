/*
 * Puts the platform payment client behind one facade. The constructor builds the Android client
 * through MIPayClientFactory and re-raises its login and pay events with this object as sender.
 * Calls pass straight through, except that a purchase also stores a callback, which runs when the
 * next pay result reports code 0.
 */
using System;
using UnityEngine;
using MiPay.Android;

namespace MiPay.Api
{
    public class MiPayMananger
    {
        public MiPay.Common.IMIPayManager client;

        MiBuyCallBackFunction miBuyCallBackFunction;

        public MiPayMananger ()
        {
            Debug.Log ("MiApp#### MiPayMananger ");

            client = MIPayClientFactory.BuildMiPayManangerClient();
            ConfigureEvents();
        }

        public event EventHandler<MiPay.Android.MiFinishLoginArgs> OnfinishLoginProcess;
        public event EventHandler<EventArgs> OnfinishPayProcess;

        public void InitMiPayMananger(string appID, string appKey){
            Debug.Log ("MiApp#### InitMiPayMananger ");
            client.InitMIPaySdk (appID, appKey);
        }

        public void MiSdkLogin()
        {
            Debug.Log ("MiApp#### MiSdkLogin ");
            client.MiSdkLogin ();
        }

        public bool IsMISdkLogin()
        {
            return client.IsMISdkLogin ();
        }

        public void MISdkLogout()
        {
            client.MISdkLogout ();
        }
			
        public void MiSdkBuy(string ItemID, int count = 1, MiBuyCallBackFunction callBackFunction = null)
        {
            // Only one callback is kept. A second purchase made before the first result replaces
            // it, and passing null clears it.
            miBuyCallBackFunction = callBackFunction; 
            client.MiSdkBuy (ItemID, count);
        }

        private void ConfigureEvents(){

            client.OnfinishLoginProcess += (object sender, MiFinishLoginArgs args) => {
                if (OnfinishLoginProcess != null) {
                    OnfinishLoginProcess (this, args);
                }
            };

            client.OnfinishPayProcess += (object sender, EventArgs args) => {
                if (OnfinishPayProcess != null) {
                    OnfinishPayProcess (this, args);
                }

                // This direct cast throws InvalidCastException if a client raises the pay event
                // with args of another type; MiPayManagerClient builds MiFinishLoginArgs for every
                // pay result.
                MiFinishLoginArgs payArgs = (MiFinishLoginArgs)args;

                if(payArgs.Arg0 == 0 && miBuyCallBackFunction != null){
                    miBuyCallBackFunction();
                }
            };
        }

    }
}
