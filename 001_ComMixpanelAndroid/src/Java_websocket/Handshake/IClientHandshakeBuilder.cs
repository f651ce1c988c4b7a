using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket.Handshake {
	/// <summary>
	/// <para>This handshake can be altered to compile a new/different handshake. </para>
	/// </summary>
	/// <java-name>
	/// com/mixpanel/android/java_websocket/handshake/ClientHandshakeBuilder
	/// </java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/handshake/ClientHandshakeBuilder", "", "Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilderInvoker")]
	public interface IClientHandshakeBuilder : global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake, global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilder
	{
		/// <java-name>
		/// setResourceDescriptor
		/// </java-name>
		[global::Android.Runtime.Register ("setResourceDescriptor", "(Ljava/lang/String;)V", "GetSetResourceDescriptor_Ljava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilderInvoker, mixpanel-android")]
		void SetResourceDescriptor(string p0);

	}
}
