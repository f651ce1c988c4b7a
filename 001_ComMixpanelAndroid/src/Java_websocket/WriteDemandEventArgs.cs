/*
 * Wraps the single websocket of a write-demand call; the constructor stores it and P0 returns it.
 */
using System;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;

namespace Com.Mixpanel.Android.Java_websocket {

	public class WriteDemandEventArgs : System.EventArgs {
		IWebSocket p0;

		public IWebSocket P0 {
			get { return p0; }
		}

		public WriteDemandEventArgs (IWebSocket p0)
		{
			this.p0 = p0;
		}
	}

}
