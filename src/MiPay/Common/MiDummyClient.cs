/*
 * Stands in for the payment client without any Java bridge. The constructor and the void methods
 * only write the method name, with some arguments, to the Unity log, and nothing in this class
 * raises the login or pay events.
 */
using System.Reflection;
using UnityEngine;

namespace MiPay.Common
{
    public class MiDummyClient : IMIPayManager
    {
        #region IMIPayManager implementation
        
        public event System.EventHandler<MiPay.Android.MiFinishLoginArgs> OnfinishLoginProcess;
        
        public event System.EventHandler<System.EventArgs> OnfinishPayProcess;
        
        public MiDummyClient()
        {
            // MethodBase.GetCurrentMethod().Name gives ".ctor" for a constructor, so this line
            // logs "Dummy .ctor".
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }
        
        public void InitMIPaySdk(string AppID, string AppKey)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " AppID:" + AppID);
        }
        
        public void MiSdkLogin()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Reports logged out on every call and writes nothing to the log.
        /// </summary>
        public bool IsMISdkLogin()
        {
            return false;
        }

        public void MISdkLogout()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void MiSdkBuy(string ItemID, int count)
        {            
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " ItemID:" + ItemID + " count:" + count);
        }
        
        #endregion
    }
}
