/*
 * Gives game code one object for login, logout and payment. The constructor builds a client
 * through BelvoNiaFactory and then subscribes a relay to each client event, so each result is
 * re-raised from the matching event here. Calls flow down to the client, and results come back
 * only through these events, never as return values.
 */
using System;

namespace BelvoNia
{
	public class MzGameCenter
	{
		private IMzGameCenterClient client;

		public event EventHandler<MzPaySuccessToEventArgs> OnPayUseSms;
		public event EventHandler<MzPaySuccessToEventArgs> OnPaySuccess;
		public event EventHandler<MzPayFailedToLoadEventArgs> OnPayFailed;

		public event EventHandler<MzLoginSuccessToEventArgs> OnLoginSuccess;
		public event EventHandler<MzCallbackToEventArgs> OnLoginError;
		public event EventHandler<EventArgs> OnLogout;

		/// <summary>
		/// Relays are wired as soon as the client exists. Handlers attached to this object
		/// afterwards receive later callbacks, and callbacks that fire with no subscriber are
		/// dropped rather than queued.
		/// </summary>
		public MzGameCenter (string id, string key, string secret)
		{
			client = BelvoNiaFactory.BuildGameCenterClient (id, key, secret);
			ConfigureEvents();
		}

		public void Login() {
			client.Login ();
		}

		public void Logout() {
			client.Logout ();
		}

		/// <summary>
		/// Price and unit are strings passed on unchanged, with no parsing or validation at this
		/// layer.
		/// </summary>
		public void Pay(string totalPrice, string productId, string userInfo, string subject, string body, string unit) {
			client.Pay (totalPrice, productId, userInfo, subject, body, unit);
		}

		private void ConfigureEvents()
		{
			// Each relay passes on the client's sender rather than this object, so handlers see
			// the client as the sender.
			client.OnPayUseSms += (object sender, MzPaySuccessToEventArgs args) =>
			{
				if (OnPayUseSms != null) 
				{
					OnPayUseSms.Invoke(sender, args);
				}
			};

			client.OnPaySuccess += (object sender, MzPaySuccessToEventArgs args) =>
			{
				if (OnPaySuccess != null) 
				{
					OnPaySuccess.Invoke(sender, args);
				}
			};

			client.OnPayFailed += (object sender, MzPayFailedToLoadEventArgs args) =>
			{
				if (OnPayFailed != null) 
				{
					OnPayFailed.Invoke(sender, args);
				}
			};

			client.OnLoginSuccess += (object sender, MzLoginSuccessToEventArgs args) =>
			{
				if (OnLoginSuccess != null) 
				{
					OnLoginSuccess.Invoke(sender, args);
				}
			};

			client.OnLoginError += (object sender, MzCallbackToEventArgs args) =>
			{
				if (OnLoginError != null) 
				{
					OnLoginError.Invoke(sender, args);
				}
			};

			client.OnLogout += (object sender, EventArgs args) =>
			{
				if (OnLogout != null) 
				{
					OnLogout.Invoke(sender, args);
				}
			};
		}

	}
}
