/*
 * Bridges the Android game-center plugin into C#. The constructor looks up Unity's current
 * activity and creates the Java game-center object, handing it this proxy as its listener. Login,
 * Logout and Pay call Java methods by name. The Java side reports results by calling the lowercase
 * public methods here, and each one turns its arguments into a C# event.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace BelvoNia
{
	/// <summary>
	/// As an AndroidJavaProxy this object implements the Java listener interface named in
	/// MzGameCenterUtils. Java calls reach the lowercase methods by matching name and parameter
	/// types, so renaming or retyping one silently cuts that callback off.
	/// </summary>
	public class MzGameCenterClient: AndroidJavaProxy, IMzGameCenterClient
	{
		public event EventHandler<MzPaySuccessToEventArgs> OnPayUseSms;
		public event EventHandler<MzPaySuccessToEventArgs> OnPaySuccess;
		public event EventHandler<MzPayFailedToLoadEventArgs> OnPayFailed;

		public event EventHandler<MzLoginSuccessToEventArgs> OnLoginSuccess;
		public event EventHandler<MzCallbackToEventArgs> OnLoginError;
		public event EventHandler<EventArgs> OnLogout;

		/// <summary>
		/// Created once in the constructor and reused by every call.
		/// </summary>
		private AndroidJavaObject mzGameCenter;

		public MzGameCenterClient(string id, string key, string secret)
			: base(MzGameCenterUtils.MzGameCenterUnityListenerClassName)
		{
			AndroidJavaClass playerClass = new AndroidJavaClass(MzGameCenterUtils.UnityActivityClassName);
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			// Argument order must match the Java constructor: activity, id, key, secret, then this
			// proxy as the listener.
			mzGameCenter = new AndroidJavaObject (MzGameCenterUtils.MzGameCenterClassName, activity, id, key, secret, this);
		}


		public void Login() {
			mzGameCenter.Call ("Login");
		}

		public void Logout() {
			mzGameCenter.Call ("Logout");
		}

		public void Pay(string totalPrice, string productId, string userInfo, string subject, string body, string unit) {
			mzGameCenter.Call ("Pay", totalPrice, productId, userInfo, subject, body, unit);
		}



		/// <summary>
		/// Runs on whatever Java thread the plugin calls from. It builds event args only when
		/// someone is subscribed, and otherwise it does nothing.
		/// </summary>
		public void onPayUseSms (string productId, string msg)
		{
			if (OnPayUseSms != null) {
				MzPaySuccessToEventArgs args = new MzPaySuccessToEventArgs ();
				args.ProductId = productId;
				args.Message = msg;
				OnPayUseSms (this, args);
			}
		}

		public void onPaySuccess (string productId, string msg)
		{
			if (OnPaySuccess != null) {
				MzPaySuccessToEventArgs args = new MzPaySuccessToEventArgs ();
				args.ProductId = productId;
				args.Message = msg;
				OnPaySuccess (this, args);
			}
		}

		/// <summary>
		/// The failure code is copied as-is; this layer gives its values no meaning.
		/// </summary>
		public void onPayFaild (int code, string error)
		{
			if (OnPayFailed != null) {
				MzPayFailedToLoadEventArgs args = new MzPayFailedToLoadEventArgs ();
				args.Code = code;
				args.Message = error;
				OnPayFailed (this, args);
			}
		}

		/// <summary>
		/// The name, uid and session strings are copied into the args unchanged.
		/// </summary>
		public void onLoginSuccess (string name, string uid, string session)
		{
			if (OnLoginSuccess != null) {
				MzLoginSuccessToEventArgs args = new MzLoginSuccessToEventArgs ();
				args.Name = name;
				args.Uid = uid;
				args.Session = session;
				OnLoginSuccess (this, args);
			}
		}

		public void onLoginError (string error)
		{
			if (OnLoginError != null) {
				MzCallbackToEventArgs args = new MzCallbackToEventArgs ();
				args.Message = error;
				OnLoginError (this, args);
			}
		}

		public void onLogout ()
		{
			if (OnLogout != null) {
				OnLogout (this, EventArgs.Empty);
			}
		}


	}
}
