/*
 * Binds an abstract Java server class and its nested factory interface, which extends
 * IWebSocketFactory; neither exposes any methods here. The static peer-member table names the Java
 * class. The overrides report that class and this managed type to the Java.Lang.Object base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketServer']"
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/WebSocketServer", DoNotGenerateAcw=true)]
	public abstract partial class WebSocketServer : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketServer.WebSocketServerFactory']"
		[Register ("com/mixpanel/android/java_websocket/WebSocketServer$WebSocketServerFactory", "", "Com.Mixpanel.Android.Java_websocket.WebSocketServer/IWebSocketServerFactoryInvoker")]
		public partial interface IWebSocketServerFactory : global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory {
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocketServer", typeof (WebSocketServer));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor wraps an existing Java handle. It is protected, so only the
		/// runtime's wrapping and managed subclasses reach it.
		/// </summary>
		protected WebSocketServer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
