/*
 * Base component for the game-center adapters. It holds the four result callbacks that subclasses
 * call when their SDK reports login or pay outcomes. The setters just replace the stored delegate,
 * so only the last one set is kept. The virtual actions do nothing here, so an adapter that does
 * not override one gives a silent no-op.
 */
using UnityEngine;

namespace MaxGameCenterPlugin
{
    public class GameCenterBase : MonoBehaviour, IGameCenterListener, IGameCenterPlugin
    {
        /// <summary>
        /// Public fields, so they can also be assigned directly, bypassing the setters.
        /// </summary>
        public OnPaySuccess PaySuccessCallback;
        public OnPayFail PayFailCallback;
        public OnLoginSuccess LoginSuccessCallback;
        public OnLoginError LoginErrorCallback;
        public virtual void Initialize()
        {

        }

        public virtual void Login()
        {

        }

        public virtual void Logout()
        {

        }

        public virtual void Pay(string productId)
        {

        }

        /// <summary>
        /// The base version takes no action and ignores paySuccess.
        /// </summary>
        public virtual void Pay(string productId, OnPaySuccess paySuccess)
        {

        }

        public void SetLoginSuccessCallback(OnLoginSuccess callback)
        {
            LoginSuccessCallback = callback;
        }

        public void SetLoginErrorCallback(OnLoginError callback)
        {
            LoginErrorCallback = callback;
        }

        public void SetPayFailedCallback(OnPayFail callback)
        {
            PayFailCallback = callback;
        }

        public void SetPaySuccessCallback(OnPaySuccess callback)
        {
            PaySuccessCallback = callback;
        }
    }
}
