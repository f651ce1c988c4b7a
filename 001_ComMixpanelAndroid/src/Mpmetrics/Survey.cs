/*
 * Binds a Java class as a managed Java.Lang.Object subclass with no bound methods. The peer-member
 * table names the class, and the only constructor wraps an existing Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Mpmetrics {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='Survey']"
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/Survey", DoNotGenerateAcw=true)]
	public partial class Survey : global::Java.Lang.Object {

		/// <summary>
		/// Keyed by the Java class name; the threshold properties read the class reference and
		/// managed type from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/Survey", typeof (Survey));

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

		protected Survey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
