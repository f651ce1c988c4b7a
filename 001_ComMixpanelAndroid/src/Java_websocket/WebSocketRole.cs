/*
 * Wraps a Java enum nested in the websocket interface as a sealed Java.Lang.Enum, with no
 * constants or methods bound. Only the peer-member table and the threshold overrides tie it to its
 * Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocket.Role']"
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/WebSocket$Role", DoNotGenerateAcw=true)]
	public sealed partial class WebSocketRole : global::Java.Lang.Enum {

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocket$Role", typeof (WebSocketRole));

		internal static new IntPtr class_ref {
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
		/// Used by the runtime to wrap an existing Java value; transfer says whether the reference
		/// is taken over.
		/// </summary>
		internal WebSocketRole (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
