/*
 * Connects a game-center SDK to the shared GameCenterBase callbacks. Initialize builds the SDK
 * object from the inspector-set id, key and secret. It then maps SDK login and pay events onto the
 * base's four callback fields, with each message prefixed by the name of the event it came from.
 * Pay looks up a configured purchase item by product id and passes its six string fields to the
 * SDK. Initialize must run before Pay, Login or Logout, because until then the SDK field is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MaxGameCenterPlugin.AlvaLor
{
    [Serializable]
    public class AlvaLorPurchaseItem {
        /// <summary>
        /// Every field is a string, price included, and each goes positionally to the SDK's Pay
        /// unchanged.
        /// </summary>
        public string TotalPrice;
        public string ProductId;
        public string UserInfo;
        public string ProductSubject;
        public string ProductBody;
        public string ProductUnit;
    }
    
    [Serializable]
    public class BelvoNia : GameCenterBase
    {
        [Header("魅族游戏中心配置")]
        [Tooltip("游戏ID")]
        public string GameId;
        [Tooltip("游戏KEY")]
        public string GameKey;
        [Tooltip("游戏密匙")]
        public string GameSecret;

        /// <summary>
        /// Null until Initialize runs. Pay, Login and Logout dereference it without a check.
        /// </summary>
        global::BelvoNia.MzGameCenter gameCenter;

        [Space(2), Header("内购商品信息")]
        [Tooltip("内购商品列表")]
        public List<AlvaLorPurchaseItem> ListPurchaseItem = new List<AlvaLorPurchaseItem>();

        void Start()
        {
        }

        public override void Initialize()
        {
            gameCenter = new global::BelvoNia.MzGameCenter(GameId, GameKey, GameSecret);
            // SMS payments are reported through the success callback. The "OnPayUseSms:" prefix on
            // the message is what tells them apart from "OnPaySuccess:".
            gameCenter.OnPayUseSms += (sender, args) =>
            {
                var result = "OnPayUseSms:" + args.Message;
                if (PaySuccessCallback != null)
                {
                    PaySuccessCallback(args.ProductId, result);
                }
                Debug.Log(result);
            };
            gameCenter.OnPaySuccess += (sender, args) =>
            {
                var result = "OnPaySuccess:" + args.Message;
                if (PaySuccessCallback != null)
                {
                    PaySuccessCallback(args.ProductId, result);
                }
                Debug.Log(result);
            };
            gameCenter.OnPayFailed += (sender, args) =>
            {
                var result = "OnPayFailed:" + args.Message;
                if (PayFailCallback != null)
                {
                    PayFailCallback(result);
                }
                Debug.Log(result);
            };
            gameCenter.OnLoginSuccess += (sender, args) =>
            {
                // The session value goes to the login callback, but the log line below leaves it
                // out.
                var result = "OnLoginSuccess Name:" + args.Name + ",UID:" + args.Uid + ",Session:" + args.Session;
                if (LoginSuccessCallback != null)
                {
                    LoginSuccessCallback(result);
                }
                Debug.Log("OnLoginSuccess Name:" + args.Name + ",UID:" + args.Uid);
            };
            gameCenter.OnLoginError += (sender, args) =>
            {
                var result = "OnLoginError:" + args.Message;
                if (LoginErrorCallback != null)
                {
                    LoginErrorCallback(result);
                }
                Debug.Log(result);
            };
            gameCenter.OnLogout += (sender, args) =>
            {
                // Logout only logs; none of the base callbacks is called.
                var result = "OnLogout";
                Debug.Log(result);
            };
        }

        public override void Pay(string productId)
        {
            // Find returns the first match, so with duplicate product ids only the first item is
            // ever paid. It returns null when nothing matches.
            var purchaseItem = ListPurchaseItem.Find(item =>
            {
                return item.ProductId == productId;
            });
            if (purchaseItem == null)
            {
                // An unknown product id returns quietly, without reaching PayFailCallback.
                return;
            }
            gameCenter.Pay(purchaseItem.TotalPrice, purchaseItem.ProductId, purchaseItem.UserInfo,
                  purchaseItem.ProductSubject, purchaseItem.ProductBody, purchaseItem.ProductUnit);
        }

        public override void Login()
        {
            gameCenter.Login();
        }

        public override void Logout()
        {
            gameCenter.Logout();
        }
    }
}
