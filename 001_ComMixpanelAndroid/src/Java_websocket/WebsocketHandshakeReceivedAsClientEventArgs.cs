using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Handshake;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketHandshakeReceivedAsClient in the order the native callback passed them.
	/// </summary>
	public class WebsocketHandshakeReceivedAsClientEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		IClientHandshake p1;

		public IClientHandshake P1 {
			get { return p1; }
		}

		IServerHandshake p2;

		public IServerHandshake P2 {
			get { return p2; }
		}

		public WebsocketHandshakeReceivedAsClientEventArgs (IWebSocket p0, IClientHandshake p1, IServerHandshake p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}
	}

}
