/*
 * Holds the Java class names the MiPay Android bridge uses, and the event payload for login and
 * pay results, which carries an integer code and an optional message.
 */
using System;
using UnityEngine;

namespace MiPay.Android
{
    class MIPayUtils
    {
        public const string Tag = "MiApp";
        public const string MiAppApplicationClassName = "com.max.mipay.MiAppApplication";
        public const string UnityMiSkdLoginListenerClassName = "com.max.mipay.MILoginListener";
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string BundleClassName = "android.os.Bundle";
        public const string DateClassName = "java.util.Date";
    }

    public class MiFinishLoginArgs : EventArgs
    {
        /// <summary>
        /// This is the result code from the Java side; MiPayMananger treats 0 as a successful
        /// purchase.
        /// </summary>
        public int Arg0 { get; set; }
        public string Message { get; set; }
    }
}
