/*
 * Pairs a websocket with one IFramedata fragment; both are stored once by the constructor and
 * exposed read-only as P0 and P1.
 */
using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Framing;

namespace Com.Mixpanel.Android.Java_websocket {

	public class WebsocketMessageFragmentEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		IFramedata p1;

		public IFramedata P1 {
			get { return p1; }
		}
			
		public WebsocketMessageFragmentEventArgs (IWebSocket p0, IFramedata p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

}
