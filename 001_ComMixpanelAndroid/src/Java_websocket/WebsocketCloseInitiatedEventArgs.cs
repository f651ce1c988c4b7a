using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketCloseInitiated in the order the native callback passed them.
	/// </summary>
	public class WebsocketCloseInitiatedEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		int p1;

		public int P1 {
			get { return p1; }
		}

		string p2;

		public string P2 {
			get { return p2; }
		}

		public WebsocketCloseInitiatedEventArgs (IWebSocket p0, int p1, string p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}
	}

}
