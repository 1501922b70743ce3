using MiPay.Android;
using System;
using UnityEngine;

namespace MiPay.Common
{
    public interface IMIPayManager 
    {
        /// <summary>
        /// Login passes MiFinishLoginArgs. The pay event is typed as plain EventArgs, but the Android
        /// client sends a MiFinishLoginArgs whose Arg0 is the pay result code.
        /// </summary>
        event EventHandler<MiFinishLoginArgs> OnfinishLoginProcess;    //登陆事件
        event EventHandler<EventArgs> OnfinishPayProcess;               //支付事件

        void InitMIPaySdk(string AppID, string AppKey);                 //小米SDK初始化
        void MiSdkLogin();                                              //小米SDK登录
        bool IsMISdkLogin();                                            //是否登录
        void MISdkLogout();                                             //登出
        void MiSdkBuy(string ItemID, int count);                        //进行购买
    }
}
