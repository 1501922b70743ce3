/*
 * Event argument types for the data that Java callbacks hand back: login name, uid and session; a
 * login error message; a product id with a message for a payment; and an integer code with a
 * message for a failed payment.
 */
using System;

namespace BelvoNia
{
	public class MzLoginSuccessToEventArgs : EventArgs
	{
        //name, uid, session
        public string Name{ get; set; }
        public string Uid{ get; set; }
        public string Session{ get; set; }
	}
		
	public class MzCallbackToEventArgs: EventArgs
	{
		public string Message{ get; set; }
	}

	public class MzPaySuccessToEventArgs: EventArgs
	{
		public string ProductId{ get; set; }
		public string Message{ get; set; }
	}

	public class MzPayFailedToLoadEventArgs: EventArgs
	{
		public int Code{ get; set; }
		public string Message{ get; set; }
	}
}
