using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketClosing in the order the native callback passed them.
	/// </summary>
	public class WebsocketClosingEventArgs : System.EventArgs {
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

		bool p3;

		public bool P3 {
			get { return p3; }
		}

		public WebsocketClosingEventArgs (IWebSocket p0, int p1, string p2, bool p3)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}
	}

}
