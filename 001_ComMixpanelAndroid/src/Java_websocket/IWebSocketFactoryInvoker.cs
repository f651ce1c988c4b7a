/*
 * Wraps an existing Java object that implements the websocket factory interface, so managed code
 * can call it through IWebSocketFactory. It also holds the static entry points that turn JNI calls
 * into managed CreateWebSocket calls. The constructor checks the handle's Java class, then keeps a
 * global reference to the object's own class in class_ref. Each CreateWebSocket overload resolves
 * its Java method ID against that class on first use and caches it per instance. Dispose releases
 * class_ref before the base object releases its handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Drafts;
using Com.Mixpanel.Android.Java_websocket.Handshake;

using Java.Interop;
using Java.Lang;
using Java.Nio;
using Java.Net;

namespace Com.Mixpanel.Android.Java_websocket {
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from producing a Java callable wrapper for this class,
	/// because it only wraps objects that already exist on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/WebSocketFactory", DoNotGenerateAcw=true)]
	internal class IWebSocketFactoryInvoker : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory {

		/// <summary>
		/// Peer-member table keyed by the Java interface name; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it, so all instances share one interface class lookup.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocketFactory", typeof (IWebSocketFactoryInvoker));

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, not the interface. It is
		/// taken in the constructor, method IDs are resolved against it, and it stays valid until
		/// Dispose deletes it.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Handle of the interface class itself; Validate uses it for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class is the object's own class rather than the interface, matching the
		/// class that the method IDs below are looked up on.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Turns a raw JNI handle into an IWebSocketFactory; transfer decides whether the caller's
		/// reference is taken over or left with the caller.
		/// </summary>
		public static IWebSocketFactory GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle whose object does not
		/// implement the interface throws InvalidCastException before any wrapper state exists; the
		/// message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.java_websocket.WebSocketFactory"));
			return handle;
		}

		/// <summary>
		/// The class reference is deleted and zeroed first, so a second Dispose does not delete it
		/// again; the base then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}


		/// <summary>
		/// GetObjectClass returns a local reference, valid only in the current JNI frame. It is
		/// promoted to a global reference for class_ref, and the local one is deleted at once so it
		/// does not occupy the local reference table.
		/// </summary>
		public IWebSocketFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the overload taking a single Draft; it is static, created on first
		/// request and then shared by all instances.
		/// </summary>
		static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate around n_CreateWebSocket once and returns the same one afterwards;
		/// the Func shape is JNIEnv pointer, this, three object handles in, one object handle out.
		/// </summary>
		static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_);
			return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
		}

		/// <summary>
		/// Entry for a call coming from Java. Each raw handle is wrapped with DoNotTransfer because
		/// the references belong to the caller's JNI frame. The managed CreateWebSocket is then
		/// called, and its result goes back as a new local reference.
		/// </summary>
		static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means not yet resolved. The ID is kept per instance because it is looked up on that
		/// instance's class_ref.
		/// </summary>
		IntPtr id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
		public unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Java.Net.Socket p2)
		{
			// The JNI signature string must match the Java method exactly, or GetMethodID fails;
			// this one has Draft as its second parameter.
			if (id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ == IntPtr.Zero)
				id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNIEnv.GetMethodID (class_ref, "createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocket;");
			// stackalloc is why the method is unsafe; the three JValues must be in the Java
			// parameter order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// CallObjectMethod yields a new local reference; TransferLocalRef hands it to the
			// returned wrapper, so this method does not delete it.
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Same caching pattern as above, for the overload whose second parameter is a
		/// java.util.List of drafts.
		/// </summary>
		static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
#pragma warning disable 0169
		static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
			return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		}

		static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java list is exposed to the managed implementation as IList<Draft> through
			// JavaList, using DoNotTransfer like the other arguments.
			global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		public unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1, global::Java.Net.Socket p2)
		{
			if (id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == IntPtr.Zero)
				id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNIEnv.GetMethodID (class_ref, "createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocket;");
			// The managed list must become a Java object before the call; ToLocalJniHandle returns
			// a local reference that this method owns and must delete.
			IntPtr native_p1 = JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after CallObjectMethod returns, since Java reads the list during the
			// call; the result was already handed to its wrapper with TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

	}
}
