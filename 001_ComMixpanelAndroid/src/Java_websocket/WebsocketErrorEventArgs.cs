using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketError in the order the native callback passed them.
	/// </summary>
	public class WebsocketErrorEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		global::Java.Lang.Exception p1;

		public global::Java.Lang.Exception P1 {
			get { return p1; }
		}

		public WebsocketErrorEventArgs (IWebSocket p0, global::Java.Lang.Exception p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

}
