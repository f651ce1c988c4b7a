using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocket']"
	[Register ("com/mixpanel/android/java_websocket/WebSocket", "", "Com.Mixpanel.Android.Java_websocket.IWebSocketInvoker")]
	public partial interface IWebSocket : IJavaObject, Java.Interop.IJavaPeerable {
	}
}
