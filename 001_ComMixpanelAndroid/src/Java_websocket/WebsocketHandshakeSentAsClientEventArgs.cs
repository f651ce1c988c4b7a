using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Handshake;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Carries the arguments of OnWebsocketHandshakeSentAsClient in the order the native callback passed them.
	/// </summary>
	public class WebsocketHandshakeSentAsClientEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		IClientHandshake p1;

		public IClientHandshake P1 {
			get { return p1; }
		}

		public WebsocketHandshakeSentAsClientEventArgs (IWebSocket p0, IClientHandshake p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

}
