/*
 * Holds the four values of a websocket close call as read-only properties P0 to P3, stored once by
 * the constructor in its parameter order.
 */
using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Handshake;

namespace Com.Mixpanel.Android.Java_websocket {

	public class WebsocketCloseEventArgs : System.EventArgs {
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

		public WebsocketCloseEventArgs (IWebSocket p0, int p1, string p2, bool p3)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}
	}


}
