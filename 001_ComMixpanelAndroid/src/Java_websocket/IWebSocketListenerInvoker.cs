/*
 * Lets managed code call a Java object that implements the WebSocket listener interface named in
 * the Register attribute, and lets Java call a managed implementation of that interface. The
 * constructor checks that the handle's object implements the interface, then keeps a global
 * reference to that object's runtime class. Each outbound method looks up its JNI method ID
 * against that class on first use and caches it. It then packs its arguments into a stack array of
 * JValue and invokes the method through JNIEnv. For calls in the other direction, each static
 * handler getter builds and caches a delegate to an n_ method, which turns raw JNI handles into
 * managed wrappers and forwards to the interface method.
 */
using System;
using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket {
	/// <java-name>com/mixpanel/android/java_websocket/WebSocketListener</java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/WebSocketListener", DoNotGenerateAcw=true)]
	internal class IWebSocketListenerInvoker : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener {

		/// <summary>
		/// Peer-member table keyed by the Java interface's JNI type name and this managed type,
		/// shared by every instance. Validate gets the interface class from it through
		/// java_class_ref, JniPeerMembers returns it, and ThresholdType reads its managed peer
		/// type.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocketListener", typeof (IWebSocketListenerInvoker));
		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, not of the interface.
		/// It is set once in the constructor and released in Dispose. Every GetMethodID call below
		/// looks up against it, so method IDs are resolved on the concrete class that implements
		/// the listener.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed wrapper typed as the listener interface for a raw JNI handle. The
		/// transfer value decides whether this call takes over the JNI reference. With
		/// TransferLocalRef the wrapper becomes responsible for the local reference; with
		/// DoNotTransfer the caller keeps it.
		/// </summary>
		public static IWebSocketListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			// Uses the generic lookup on Java.Lang.Object, so any wrapper already associated with
			// the handle is handled by that lookup instead of by this class's constructor
			// directly.
			return global::Java.Lang.Object.GetObject<IWebSocketListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base(...) call, so a handle is checked before the base
		/// type ever wraps it. An object that does not implement the interface raises
		/// InvalidCastException. The message names the instance's actual Java class and the
		/// interface it failed to match.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// Checks against the interface class taken from _members, not against class_ref. Any
			// Java class that implements the listener passes, whatever its concrete type.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.java_websocket.WebSocketListener"));
			// Returns the same handle unchanged, so the check can sit as a pass-through expression
			// in the constructor initializer.
			return handle;
		}
		
		/// <summary>
		/// Releases the global class reference before handing off to the base Dispose. Global
		/// references are never freed automatically by JNI, so without this step each disposed
		/// wrapper would keep its class reference alive.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed whether or not a reference was held. A second Dispose then sees IntPtr.Zero
			// and skips DeleteGlobalRef, so the same global reference is not deleted twice.
			this.class_ref = IntPtr.Zero;
			// Called last, after the class reference is gone, so the base type disposes the
			// wrapped object's own handle with the subclass state already cleared.
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Interface class handle read from the shared peer-member table. Validate is the only user
		/// in this class. Method lookups use class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Exposes the shared peer-member table, so member lookups done by the base type use the
		/// interface's JNI name and this managed type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Reports the per-instance class_ref as this wrapper's threshold class. It is IntPtr.Zero
		/// before the constructor body runs and again after Dispose.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		/// <summary>
		/// Reports the managed peer type recorded in _members alongside the threshold class above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// base receives Validate(handle), so validation happens before the base type stores the
		/// handle. The transfer argument is passed through unchanged, which leaves the ownership
		/// decision to the caller of this constructor.
		/// </summary>
		public IWebSocketListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Uses the Handle property, not the parameter, because the base constructor has
			// already stored it. GetObjectClass yields a local reference to the object's class. A
			// local reference is valid only in the current native frame and thread, so it cannot
			// be kept in a field as-is.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			// Promotes the class to a global reference so the method-ID lookups in later calls, on
			// any thread, can use it after this constructor returns.
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists. Deleting it here
			// keeps this constructor from leaving an entry behind in the local reference table.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the delegate that Java-to-managed calls of getFlashPolicy go through.
		/// It is null until the handler getter first runs, and it is shared by all instances.
		/// </summary>
		static Delegate cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_;
#pragma warning disable 0169
		/// <summary>
		/// Nothing in this class refers to the handler getters or n_ methods by name, so warning
		/// 0169 is suppressed around each pair. The getter wraps the n_ method with
		/// JNINativeWrapper.CreateDelegate on its first call and returns the cached delegate
		/// afterwards. The Func shape (env, this, socket) returning IntPtr matches one object
		/// argument and an object result.
		/// </summary>
		static Delegate GetGetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			if (cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_);
			return cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Entry point for Java calling getFlashPolicy on a managed implementation. Both handles
		/// are resolved with DoNotTransfer because the references belong to the Java caller's
		/// frame. The managed string result becomes a new Java string whose local reference is
		/// returned to Java as the method result.
		/// </summary>
		static IntPtr n_GetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetFlashPolicy (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the method ID. IntPtr.Zero means it has not been looked up yet.
		/// JNI method IDs stay valid while the class is loaded, so one lookup per wrapper is
		/// enough.
		/// </summary>
		IntPtr id_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_;
		/// <summary>
		/// Outbound call into the Java object. The descriptor names one WebSocket parameter and a
		/// java.lang.String result. A null p0 becomes IntPtr.Zero in the single JValue slot, so
		/// Java receives null. The returned local reference is passed to GetString with
		/// TransferLocalRef, so it is released after the text is copied into a managed string.
		/// </summary>
		public unsafe string GetFlashPolicy (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			if (id_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ == IntPtr.Zero)
				id_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNIEnv.GetMethodID (class_ref, "getFlashPolicy", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java calling getLocalSocketAddress. It follows the same lazy
		/// pattern and (env, this, socket) → IntPtr shape as the flash-policy handler.
		/// </summary>
		static Delegate cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
#pragma warning disable 0169
		static Delegate GetGetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			if (cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_);
			return cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Forwards Java's call to the managed GetLocalSocketAddress. ToLocalJniHandle converts the
		/// returned InetSocketAddress wrapper into a local reference that Java receives as the
		/// return value.
		/// </summary>
		static IntPtr n_GetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetLocalSocketAddress (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method-ID cache for getLocalSocketAddress. It is kept apart from the remote-address
		/// cache even though both descriptors are identical, because JNI looks methods up by name
		/// and descriptor together.
		/// </summary>
		IntPtr id_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		/// <summary>
		/// Resolves the Java method with a descriptor that takes a WebSocket and returns
		/// java.net.InetSocketAddress. The object result arrives as a local reference. GetObject
		/// with TransferLocalRef hands that reference to the returned wrapper instead of leaving it
		/// in the local table.
		/// </summary>
		public unsafe global::Java.Net.InetSocketAddress GetLocalSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			if (id_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == IntPtr.Zero)
				id_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNIEnv.GetMethodID (class_ref, "getLocalSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (JNIEnv.CallObjectMethod  (Handle, id_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java calling getRemoteSocketAddress. It uses the same
		/// three-IntPtr Func shape, since the only argument besides env and this is the socket
		/// handle.
		/// </summary>
		static Delegate cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
#pragma warning disable 0169
		static Delegate GetGetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			if (cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_);
			return cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Same conversion path as the local-address callback: wrap this and the socket without
		/// taking ownership, call the managed method, and return a fresh local reference to the
		/// resulting address object.
		/// </summary>
		static IntPtr n_GetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetRemoteSocketAddress (p0));
		}
#pragma warning restore 0169

		IntPtr id_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		/// <summary>
		/// Mirrors GetLocalSocketAddress except for the Java method name. A null socket is sent as
		/// IntPtr.Zero, and the result wrapper takes over the returned local reference.
		/// </summary>
		public unsafe global::Java.Net.InetSocketAddress GetRemoteSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			if (id_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == IntPtr.Zero)
				id_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNIEnv.GetMethodID (class_ref, "getRemoteSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (JNIEnv.CallObjectMethod  (Handle, id_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for onWebsocketClose. The Action type lists (env, this, socket, int,
		/// string handle, bool). It has no return value because the Java method is void.
		/// </summary>
		static Delegate cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetOnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
		{
			if (cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == null)
				cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, bool>) n_OnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z);
			return cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		}

		/// <summary>
		/// The int and bool arrive as plain values and are used directly. The string handle is
		/// copied into a managed string with DoNotTransfer, so the Java caller's reference is left
		/// for the caller to free.
		/// </summary>
		static void n_OnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, bool p3)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketClose (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method-ID cache for onWebsocketClose, resolved against the descriptor with a WebSocket,
		/// int (I), String and boolean (Z), and a void (V) result.
		/// </summary>
		IntPtr id_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		public unsafe void OnWebsocketClose (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			if (id_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == IntPtr.Zero)
				id_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "onWebsocketClose", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V");
			// The managed string must become a Java string before the call. The local reference
			// created here is deleted only after CallVoidMethod returns, because Java must still
			// be able to read it during the call.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Four slots, one per Java parameter in descriptor order. For example, a call with a
			// socket, code 1000, text "bye" and true fills them as [socket handle, 1000, local
			// reference to "bye", true].
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z, __args);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Delegate cache for onWebsocketCloseInitiated. It has the same shape as the close handler
		/// without the trailing bool: (env, this, socket, int, string handle).
		/// </summary>
		static Delegate cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Handler ()
		{
			if (cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ == null)
				cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_);
			return cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into managed text without taking over its reference, then
		/// forwards the socket, int and text to the managed implementation.
		/// </summary>
		static void n_OnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketCloseInitiated (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_;
		/// <summary>
		/// Three-slot variant of the close call: socket handle, int code and a temporary Java
		/// string. The descriptor ends in I, String and void, and has no boolean.
		/// </summary>
		public unsafe void OnWebsocketCloseInitiated (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2)
		{
			if (id_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ == IntPtr.Zero)
				id_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onWebsocketCloseInitiated", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V");
			// Local reference for the text argument. It stays alive across the JNI call and is
			// deleted right after it.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Delegate cache for onWebsocketClosing. Its signature matches onWebsocketClose exactly,
		/// but it needs its own cache because the Java method name differs.
		/// </summary>
		static Delegate cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetOnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
		{
			if (cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == null)
				cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, bool>) n_OnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z);
			return cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Same unpacking as the close callback: the socket is wrapped, the int and bool are passed
		/// through, and the string is copied, all with no ownership taken from Java.
		/// </summary>
		static void n_OnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, bool p3)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketClosing (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		/// <summary>
		/// Builds the same four-slot argument array as OnWebsocketClose and frees its temporary
		/// Java string after the call. Only the method name passed to GetMethodID differs.
		/// </summary>
		public unsafe void OnWebsocketClosing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			if (id_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == IntPtr.Zero)
				id_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "onWebsocketClosing", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z, __args);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Delegate cache for onWebsocketError. The Action takes two object handles after env and
		/// this: the socket and the exception.
		/// </summary>
		static Delegate cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_Handler ()
		{
			if (cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ == null)
				cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_);
			return cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Wraps the Java exception handle as Java.Lang.Exception without taking ownership, so the
		/// managed implementation receives a managed peer of the thrown Java object.
		/// </summary>
		static void n_OnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_;
		/// <summary>
		/// Both arguments are object handles, so no temporary Java string is created and no local
		/// reference needs deleting after the call.
		/// </summary>
		public unsafe void OnWebsocketError (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1)
		{
			if (id_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onWebsocketError", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/Exception;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The exception is cast to Throwable to reach its Handle.
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_, __args);
		}

		/// <summary>
		/// Delegate cache for the client-side handshake callback. Its three object arguments are
		/// the socket, the client handshake and the server handshake, all passed as IntPtr.
		/// </summary>
		static Delegate cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler ()
		{
			if (cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ == null)
				cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_);
			return cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
		}

		/// <summary>
		/// Each of the three handles is resolved to its managed interface type with DoNotTransfer
		/// before forwarding. A zero handle from Java is given to GetObject like any other.
		/// </summary>
		static void n_OnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p2 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketHandshakeReceivedAsClient (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
		/// <summary>
		/// Three object slots in descriptor order: socket, client handshake, server handshake. Each
		/// null argument is sent as IntPtr.Zero. The Java method returns void, so nothing is
		/// released afterwards.
		/// </summary>
		public unsafe void OnWebsocketHandshakeReceivedAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p2)
		{
			if (id_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ == IntPtr.Zero)
				id_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ = JNIEnv.GetMethodID (class_ref, "onWebsocketHandshakeReceivedAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshake;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_, __args);
		}

		/// <summary>
		/// Delegate cache for the server-side handshake callback. Unlike most callbacks here it is
		/// a Func, because the Java method returns a handshake builder object.
		/// </summary>
		static Delegate cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler ()
		{
			if (cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == null)
				cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_);
			return cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Resolves the socket, the Draft object and the client handshake, calls the managed
		/// implementation, and returns its builder to Java as a new local reference through
		/// ToLocalJniHandle.
		/// </summary>
		static IntPtr n_OnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnWebsocketHandshakeReceivedAsServer (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		/// <summary>
		/// Returns the builder from Java wrapped as IServerHandshakeBuilder, taking over the call's
		/// local reference with TransferLocalRef.
		/// </summary>
		public unsafe global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2)
		{
			if (id_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == IntPtr.Zero)
				id_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = JNIEnv.GetMethodID (class_ref, "onWebsocketHandshakeReceivedAsServer", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/drafts/Draft;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)Lcom/mixpanel/android/java_websocket/handshake/ServerHandshakeBuilder;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Draft is referenced as a class type rather than an interface, so its Handle is read
			// directly, without the Java.Lang.Object cast used for the other arguments.
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
			__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder> (JNIEnv.CallObjectMethod  (Handle, id_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for onWebsocketHandshakeSentAsClient, with two object arguments after env
		/// and this.
		/// </summary>
		static Delegate cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler ()
		{
			if (cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == null)
				cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_);
			return cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Wraps the socket and client handshake without taking their references and forwards them
		/// to the managed implementation.
		/// </summary>
		static void n_OnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketHandshakeSentAsClient (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		/// <summary>
		/// Two-slot object call with a void result. Null arguments become IntPtr.Zero.
		/// </summary>
		public unsafe void OnWebsocketHandshakeSentAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1)
		{
			if (id_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == IntPtr.Zero)
				id_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = JNIEnv.GetMethodID (class_ref, "onWebsocketHandshakeSentAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_, __args);
		}

		/// <summary>
		/// Delegate cache for the text form of onWebsocketMessage. The binary overload further down
		/// keeps its own cache, keyed by its ByteBuffer descriptor.
		/// </summary>
		static Delegate cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_Handler ()
		{
			if (cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ == null)
				cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_);
			return cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_;
		}

		/// <summary>
		/// The message text is copied out of the Java string with DoNotTransfer, so the Java
		/// caller's reference is not freed here.
		/// </summary>
		static void n_OnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessage (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_;
		/// <summary>
		/// Resolves onWebsocketMessage by its String descriptor, so JNI picks the text overload
		/// rather than the ByteBuffer one. The temporary Java string for the message is deleted
		/// after the call.
		/// </summary>
		public unsafe void OnWebsocketMessage (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, string p1)
		{
			if (id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ == IntPtr.Zero)
				id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate cache for the ByteBuffer overload of onWebsocketMessage. The handler getter and
		/// n_ method carry the ByteBuffer suffix in their names, matching the managed method
		/// OnWebsocketMessageByteBuffer.
		/// </summary>
		static Delegate cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ == null)
				cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_);
			return cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the ByteBuffer handle as Java.Nio.ByteBuffer and passes it on. The buffer's
		/// contents are not copied here, only wrapped.
		/// </summary>
		static void n_OnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessageByteBuffer (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Calls the Java method named onWebsocketMessage with the ByteBuffer descriptor. The
		/// managed name differs from the Java name, but GetMethodID uses the Java name and
		/// descriptor, so the binary overload is the one resolved.
		/// </summary>
		public unsafe void OnWebsocketMessageByteBuffer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1)
		{
			if (id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_, __args);
		}

		/// <summary>
		/// Delegate cache for onWebsocketMessageFragment, with the socket and one frame object as
		/// arguments.
		/// </summary>
		static Delegate cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_);
			return cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Converts the frame handle to the managed IFramedata interface without ownership and
		/// forwards it with the socket.
		/// </summary>
		static void n_OnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessageFragment (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		/// <summary>
		/// Two-slot object call with the socket and frame data. No temporary references are
		/// created, so none are deleted.
		/// </summary>
		public unsafe void OnWebsocketMessageFragment (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			if (id_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == IntPtr.Zero)
				id_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNIEnv.GetMethodID (class_ref, "onWebsocketMessageFragment", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_, __args);
		}

		/// <summary>
		/// Delegate cache for onWebsocketOpen. Its second argument is the handshake data object.
		/// </summary>
		static Delegate cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler ()
		{
			if (cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ == null)
				cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_);
			return cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
		}

		/// <summary>
		/// Wraps the socket and handshake data with DoNotTransfer and calls the managed
		/// OnWebsocketOpen.
		/// </summary>
		static void n_OnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketOpen (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
		/// <summary>
		/// Resolves onWebsocketOpen once per wrapper, then passes the socket and handshake handles,
		/// with IntPtr.Zero standing for null.
		/// </summary>
		public unsafe void OnWebsocketOpen (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1)
		{
			if (id_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ == IntPtr.Zero)
				id_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ = JNIEnv.GetMethodID (class_ref, "onWebsocketOpen", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_, __args);
		}

		/// <summary>
		/// Delegate cache for onWebsocketPing. It has the same argument shape as the fragment and
		/// pong callbacks: socket plus a frame object.
		/// </summary>
		static Delegate cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_);
			return cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Forwards Java's ping notification, resolving the frame handle as IFramedata without
		/// taking its reference.
		/// </summary>
		static void n_OnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketPing (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		/// <summary>
		/// Needs its own method-ID cache even though its descriptor matches the pong and fragment
		/// methods, because the Java method names differ.
		/// </summary>
		public unsafe void OnWebsocketPing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			if (id_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == IntPtr.Zero)
				id_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNIEnv.GetMethodID (class_ref, "onWebsocketPing", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_, __args);
		}

		/// <summary>
		/// Delegate cache for onWebsocketPong, paired with the ping callback above.
		/// </summary>
		static Delegate cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetOnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_);
			return cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Same conversion as the ping callback, forwarding to the managed OnWebsocketPong.
		/// </summary>
		static void n_OnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketPong (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		/// <summary>
		/// Two-slot object call with a void result, mirroring OnWebsocketPing apart from the Java
		/// method name.
		/// </summary>
		public unsafe void OnWebsocketPong (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			if (id_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == IntPtr.Zero)
				id_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNIEnv.GetMethodID (class_ref, "onWebsocketPong", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_, __args);
		}

		/// <summary>
		/// Delegate cache for onWriteDemand. The Action has just env, this and the socket, since
		/// the Java method takes one argument and returns void.
		/// </summary>
		static Delegate cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_;
#pragma warning disable 0169
		static Delegate GetOnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			if (cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_);
			return cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Wraps the socket handle without ownership and forwards it to the managed OnWriteDemand.
		/// </summary>
		static void n_OnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWriteDemand (p0);
		}
#pragma warning restore 0169

		IntPtr id_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_;
		/// <summary>
		/// The smallest outbound call here: a single JValue holding the socket handle, or
		/// IntPtr.Zero when the socket is null.
		/// </summary>
		public unsafe void OnWriteDemand (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			if (id_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ == IntPtr.Zero)
				id_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ = JNIEnv.GetMethodID (class_ref, "onWriteDemand", "(Lcom/mixpanel/android/java_websocket/WebSocket;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_, __args);
		}

	}
}
