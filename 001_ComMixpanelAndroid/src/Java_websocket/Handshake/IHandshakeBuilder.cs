using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket.Handshake {
	/// <summary>
	/// <para>Encapsulate read-only-handshake-data into a write-able representation.</para>
	/// </summary>
	/// <java-name>
	/// com/mixpanel/android/java_websocket/handshake/HandshakeBuilder
	/// </java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/handshake/HandshakeBuilder", "", "Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilderInvoker")]
	public interface IHandshakeBuilder : global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <java-name>
		/// put
		/// </java-name>
		[global::Android.Runtime.Register ("put", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPut_Ljava_lang_String_Ljava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilderInvoker, mixpanel-android")]
		void Put(string p0, string p1);

		/// <java-name>
		/// setContent
		/// </java-name>
		[global::Android.Runtime.Register ("setContent", "([B)V", "GetSetContent_arrayBHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilderInvoker, mixpanel-android")]
		void SetContent(byte[] p0);

	}
}
