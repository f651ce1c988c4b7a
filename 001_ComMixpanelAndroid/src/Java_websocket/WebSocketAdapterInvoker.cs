/*
 * Bridges managed calls on a Java WebSocketAdapter object back into Java when no more specific
 * managed subclass wraps it. Each override follows the same path: it packs its arguments into a
 * stack-allocated JniArgumentValue array, then dispatches through the shared static _members by
 * Java method name and JNI signature. Managed strings become Java local references that a finally
 * block deletes. Objects go across as their JNI handles, with null sent as IntPtr.Zero. The class
 * keeps no per-instance state beyond the handle held by its base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is generated for this type, so it binds
	/// the existing Java class named in the attribute instead of creating a new Java subclass.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/mixpanel/android/java_websocket/WebSocketAdapter", DoNotGenerateAcw=true)]
	internal class WebSocketAdapterInvoker : Com.Mixpanel.Android.Java_websocket.WebSocketAdapter {

		/// <summary>
		/// Wraps a Java instance that already exists; the handle and its ownership mode go straight
		/// to the base peer without any checks here.
		/// </summary>
		public WebSocketAdapterInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// The Java class path here must match the Register attribute above, because every method
		/// lookup below is resolved against this class.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocketAdapter", typeof (WebSocketAdapterInvoker));

		/// <summary>
		/// Returning the invoker's own member table makes every InvokeAbstract call in this class
		/// resolve against the Java WebSocketAdapter class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			// This is typeof(WebSocketAdapterInvoker), the type given to XAPeerMembers when
			// _members was built.
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.Register ("getLocalSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public override unsafe global::Java.Net.InetSocketAddress GetLocalSocketAddress (Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			// One slot matches the single parameter in the JNI signature; the buffer lives only on
			// this call's stack frame and must not escape the method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null socket argument is sent to Java as a null reference (IntPtr.Zero) rather
			// than throwing on the managed side; the cast to Java.Lang.Object assumes every
			// non-null IWebSocket is backed by a Java peer.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Java call returns a local reference, and TransferLocalRef hands it to the
			// managed wrapper so it is released instead of leaking. A null Java result comes back
			// as a null InetSocketAddress.
			return global::Java.Lang.Object.GetObject<Java.Net.InetSocketAddress> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getLocalSocketAddress.(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("getRemoteSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public override unsafe global::Java.Net.InetSocketAddress GetRemoteSocketAddress (Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Same marshalling as GetLocalSocketAddress; only the method key differs, so the two
			// keys must not be swapped.
			return global::Java.Lang.Object.GetObject<Java.Net.InetSocketAddress> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getRemoteSocketAddress.(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("onWebsocketClose", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
		public override unsafe void OnWebsocketClose (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			// NewString creates a JNI local reference that this method owns. The finally below
			// frees it even when the Java call throws, so repeated close callbacks do not fill the
			// local reference table.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The slot order must follow the signature (WebSocket, int, String, boolean); a
				// mismatch is not caught at compile time and corrupts the Java call.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				// The lookup key is the Java name and the JNI signature joined by a dot. A typo in
				// either part only fails at runtime, when the method is first resolved.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketClose.(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[global::Android.Runtime.Register ("onWebsocketCloseInitiated", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Handler")]
		public override unsafe void OnWebsocketCloseInitiated (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2)
		{
			// Same string ownership rule as OnWebsocketClose: created here and freed in the
			// finally.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Three slots, because this signature has no trailing boolean, unlike
				// OnWebsocketClose and OnWebsocketClosing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketCloseInitiated.(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[global::Android.Runtime.Register ("onWebsocketClosing", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
		public override unsafe void OnWebsocketClosing (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			// The argument layout and cleanup match OnWebsocketClose; only the Java method name in
			// the key differs.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketClosing.(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[global::Android.Runtime.Register ("onWebsocketError", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_Handler")]
		public override unsafe void OnWebsocketError (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, Java.Lang.Exception p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The exception is cast to Java.Lang.Throwable to read its handle, so only Java
			// exceptions, not .NET exceptions, can be passed here.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketError.(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/Exception;)V", this, __args);
		}

		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_Handler")]
		public override unsafe void OnWebsocketMessage (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, string p1)
		{
			// The message string gets its own local reference, freed in the finally after the Java
			// call returns or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketMessage.(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The managed name carries a ByteBuffer suffix because it overloads the string
		/// onWebsocketMessage on the Java side; both map to "onWebsocketMessage" and differ only
		/// in the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "GetOnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe void OnWebsocketMessageByteBuffer (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, Java.Nio.ByteBuffer p1)
		{
			// The buffer goes across as a handle, so the Java side sees the same ByteBuffer
			// object, with its position and limit, that the caller holds.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A null buffer is sent as a null Java reference rather than rejected on the managed
			// side.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketMessage.(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", this, __args);
		}

		[global::Android.Runtime.Register ("onWebsocketOpen", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)V", "GetOnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler")]
		public override unsafe void OnWebsocketOpen (Com.Mixpanel.Android.Java_websocket.IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1)
		{
			// Both arguments are Java-backed interfaces; each non-null one is cast to
			// Java.Lang.Object to get its handle, so a purely managed implementation would fail
			// the cast.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onWebsocketOpen.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)V", this, __args);
		}

		[global::Android.Runtime.Register ("onWriteDemand", "(Lcom/mixpanel/android/java_websocket/WebSocket;)V", "GetOnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public override unsafe void OnWriteDemand (Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			// The only parameter is the socket; with no strings involved, there is no local
			// reference to free afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// InvokeAbstractVoidMethod dispatches virtually, so whatever concrete Java subclass
			// backs this handle receives the call.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onWriteDemand.(Lcom/mixpanel/android/java_websocket/WebSocket;)V", this, __args);
		}

	}
}
