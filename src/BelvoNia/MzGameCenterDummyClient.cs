/*
 * Implements the game-center client interface with no Android calls, so it can run where the
 * plugin is absent. Each method only writes "MzGameCenterDummyClient" and its own name, found by
 * reflection, to the Unity console. None of its events is ever raised here, so subscribers receive
 * no login or payment callbacks.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace BelvoNia
{
	public class MzGameCenterDummyClient : IMzGameCenterClient
	{
		public event EventHandler<MzPaySuccessToEventArgs> OnPayUseSms;
		public event EventHandler<MzPaySuccessToEventArgs> OnPaySuccess;
		public event EventHandler<MzPayFailedToLoadEventArgs> OnPayFailed;

		public event EventHandler<MzLoginSuccessToEventArgs> OnLoginSuccess;
		public event EventHandler<MzCallbackToEventArgs> OnLoginError;
		public event EventHandler<EventArgs> OnLogout;

		/// <summary>
		/// The id, key and secret are ignored.
		/// </summary>
		public MzGameCenterDummyClient (string id, string key, string secret)
		{
			Debug.Log ("MzGameCenterDummyClient " + MethodInfo.GetCurrentMethod().Name);
		}

		public void Login() {
			Debug.Log ("MzGameCenterDummyClient " + MethodInfo.GetCurrentMethod().Name);
		}

		public void Logout() {
			Debug.Log ("MzGameCenterDummyClient " + MethodInfo.GetCurrentMethod().Name);
		}

		public void Pay(string totalPrice, string productId, string userInfo, string subject, string body, string unit) {
			Debug.Log ("MzGameCenterDummyClient " + MethodInfo.GetCurrentMethod().Name);
		}
	}
}
