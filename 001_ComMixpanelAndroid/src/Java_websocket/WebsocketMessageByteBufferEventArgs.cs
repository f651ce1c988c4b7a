/*
 * Carries a websocket and a ByteBuffer message; the buffer is kept as the given object, so its
 * position and contents stay shared.
 */
using System;
using Android.Runtime;
using Java.Nio;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	public class WebsocketMessageByteBufferEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		ByteBuffer p1;

		public ByteBuffer P1 {
			get { return p1; }
		}
			
		public WebsocketMessageByteBufferEventArgs (IWebSocket p0, ByteBuffer p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}
	
}
