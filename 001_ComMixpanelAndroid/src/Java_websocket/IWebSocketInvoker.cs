/*
 * Lets managed code hold any Java object that implements the websocket interface as an IWebSocket.
 * The constructor first checks the handle against the interface class. It then keeps a global
 * reference to the object's concrete class, which ThresholdClass reports and Dispose releases.
 */
using System;
using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket {

	/// <summary>
	/// Wraps a Java WebSocket (the Java side's WebSocketImpl) handed to managed code, for example as the
	/// first argument of every listener callback.
	/// </summary>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/WebSocket", DoNotGenerateAcw=true)]
	internal partial class IWebSocketInvoker : global::Java.Lang.Object, IWebSocket {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocket", typeof (IWebSocketInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IWebSocket GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWebSocket> (handle, transfer);
		}

		/// <summary>
		/// Runs in the constructor initializer, before the base stores the handle, so a handle of
		/// another Java type raises InvalidCastException and no wrapper is made.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.java_websocket.WebSocket"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose skips the delete instead of freeing
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWebSocketInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global one that lasts as long as the wrapper, and the
			// local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
