using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket.Handshake {
	/// <summary>
	/// <para>The ClientHandshake is sent from WebSocket client to WebSocket server as part of the initial request to opening the WebSocket. The ClientHandshake <emphasis>MUST</emphasis> specify a resource descriptor which identifies the endpoint to connect to. </para>
	/// <para>See RFC 6455 section 4.3 (page 21) </para>
	/// </summary>
	/// <java-name>
	/// com/mixpanel/android/java_websocket/handshake/ClientHandshake
	/// </java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/handshake/ClientHandshake", "", "Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeInvoker")]
	public interface IClientHandshake : global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <java-name>
		/// getResourceDescriptor
		/// </java-name>
		[global::Android.Runtime.Register ("getResourceDescriptor", "()Ljava/lang/String;", "GetGetResourceDescriptorHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeInvoker, mixpanel-android")]
		string GetResourceDescriptor();

	}
}
