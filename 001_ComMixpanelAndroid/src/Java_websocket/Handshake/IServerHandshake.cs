using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket.Handshake {
	/// <java-name>
	/// com/mixpanel/android/java_websocket/handshake/ServerHandshake
	/// </java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/handshake/ServerHandshake", "", "Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeInvoker")]
	public interface IServerHandshake : global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <java-name>
		/// getHttpStatus
		/// </java-name>
		[global::Android.Runtime.Register ("getHttpStatus", "()S", "GetGetHttpStatusHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeInvoker, mixpanel-android")]
		short GetHttpStatus();

		/// <java-name>
		/// getHttpStatusMessage
		/// </java-name>
		[global::Android.Runtime.Register ("getHttpStatusMessage", "()Ljava/lang/String;", "GetGetHttpStatusMessageHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeInvoker, mixpanel-android")]
		string GetHttpStatusMessage();

	}
}
