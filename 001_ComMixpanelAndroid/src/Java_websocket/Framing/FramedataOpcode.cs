/*
 * Wraps a Java enum nested in the websocket framing classes as a sealed Java.Lang.Enum, with no
 * constants or methods of its own. The static peer-member table names the Java class. The
 * threshold overrides report that class and this managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket.Framing {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket.framing']/class[@name='Framedata.Opcode']"
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/framing/Framedata$Opcode", DoNotGenerateAcw=true)]
	public sealed partial class FramedataOpcode : global::Java.Lang.Enum {

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/framing/Framedata$Opcode", typeof (FramedataOpcode));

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
		/// The runtime calls this to wrap an enum value that comes from Java; transfer says whether
		/// the passed reference is taken over.
		/// </summary>
		internal FramedataOpcode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
