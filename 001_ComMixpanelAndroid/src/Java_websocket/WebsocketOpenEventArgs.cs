/*
 * Pairs a websocket with its IHandshakedata for the open call; the constructor stores both, and P0
 * and P1 return them unchanged.
 */
using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Handshake;

namespace Com.Mixpanel.Android.Java_websocket {

	public class WebsocketOpenEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		IHandshakedata p1;

		public IHandshakedata P1 {
			get { return p1; }
		}
			
		public WebsocketOpenEventArgs (IWebSocket p0, IHandshakedata p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}
	
}
