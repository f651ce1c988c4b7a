/*
 * Binds a Java BroadcastReceiver class so managed code can create it and call or override
 * onReceive. Calls from managed code go out through the peer-member table, by a "name.signature"
 * id. Calls from Java come in through a delegate handed out by the handler getter named in the
 * Register attribute. That delegate unwraps the handles and dispatches to the virtual OnReceive,
 * so a managed subclass's override runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Mpmetrics {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='InstallReferrerReceiver']"
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/InstallReferrerReceiver", DoNotGenerateAcw=true)]
	public partial class InstallReferrerReceiver : global::Android.Content.BroadcastReceiver {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/InstallReferrerReceiver", typeof (InstallReferrerReceiver));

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

		protected InstallReferrerReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='InstallReferrerReceiver']/constructor[@name='InstallReferrerReceiver' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe InstallReferrerReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle that is already set means the Java object came first and the runtime is
			// attaching this managed peer, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than the bound type gives a managed subclass an
				// instance of its own Java class. The returned local reference is handed over with
				// TransferLocalRef, and FinishCreateInstance completes the no-argument
				// construction.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Built on first request and kept, so every registration of the native method gets the
		/// same delegate.
		/// </summary>
		static Delegate cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
#pragma warning disable 0169
		static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
			return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		}

		/// <summary>
		/// Entry point for Java. The three handles belong to the JNI call, so they are wrapped with
		/// DoNotTransfer and are not released here.
		/// </summary>
		static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.InstallReferrerReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Going through the virtual method lets a managed subclass's override handle the
			// broadcast.
			__this.OnReceive (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='InstallReferrerReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			const string __id = "onReceive.(Landroid/content/Context;Landroid/content/Intent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// When this is a managed subclass that calls base.OnReceive, the base uses
				// ThresholdType to call Java's onReceive non-virtually, so the call does not loop
				// back into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
