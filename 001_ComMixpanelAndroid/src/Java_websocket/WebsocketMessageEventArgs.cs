using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketMessage in the order the native callback passed them.
	/// </summary>
	public class WebsocketMessageEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		string p1;

		public string P1 {
			get { return p1; }
		}

		public WebsocketMessageEventArgs (IWebSocket p0, string p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

}
