/*
 * Unity component that broadcasts every call to each game center listed in ListGameCenter. Awake
 * publishes the component as Instance, and Start runs Init, which initialises each center once.
 * Callback setters, login, logout and pay are forwarded to all centers, always from the last list
 * entry to the first. With several centers listed, one Pay call starts a purchase on each of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MaxGameCenterPlugin
{
    public class GameCenterPlugin : MonoBehaviour, IGameCenterListener, IGameCenterPlugin
    {
        /// <summary>
        /// Null until Awake runs. If several of these components wake, the last one to do so is
        /// kept.
        /// </summary>
        static GameCenterPlugin instance = null;

        public static GameCenterPlugin Instance
        {
            get { return instance; }
        }

        bool isInit = false;

        public List<GameCenterBase> ListGameCenter = new List<GameCenterBase>();

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            Init();
        }

        public void Init()
        {
            // Makes Init idempotent, so calling it by hand before Start does not initialise the
            // centers twice.
            if (isInit)
            {
                return;
            }

            // Runs in reverse order: for a list [A, B], B.Initialize runs before A.Initialize.
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].Initialize();
            }
            // Set only after every Initialize returns, so an exception partway leaves the flag
            // false and a later Init runs all centers again.
            isInit = true;
        }

        public void SetLoginErrorCallback(OnLoginError callback)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].SetLoginErrorCallback(callback);
            }
        }

        public void SetLoginSuccessCallback(OnLoginSuccess callback)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].SetLoginSuccessCallback(callback);
            }
        }

        public void SetPayFailedCallback(OnPayFail callback)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].SetPayFailedCallback(callback);
            }
        }

        public void SetPaySuccessCallback(OnPaySuccess callback)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].SetPaySuccessCallback(callback);
            }
        }

        public void Login()
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].Login();
            }
        }

        public void Logout()
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].Logout();
            }
        }

        /// <summary>
        /// Nothing here checks isInit, so calling Pay before Init reaches centers whose SDK objects
        /// may not exist yet.
        /// </summary>
        public void Pay(string productId)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                ListGameCenter[i].Pay(productId);
            }
        }

        /// <summary>
        /// The callback is stored permanently on each center, replacing earlier success callbacks
        /// beyond this purchase. A null paySuccess keeps whatever was set before.
        /// </summary>
        public void Pay(string productId, OnPaySuccess paySuccess)
        {
            for (int i = ListGameCenter.Count - 1; i >= 0; i--)
            {
                if (paySuccess != null)
                {
                    ListGameCenter[i].SetPaySuccessCallback(paySuccess);
                }
                ListGameCenter[i].Pay(productId);
            }
        }
    }
}
