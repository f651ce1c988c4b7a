/*
 * Wraps Java objects that implement two Java interfaces, so managed code can call them through
 * JNI, and provides static handlers for calls in the other direction. Each constructor checks the
 * incoming handle against the Java interface class. It then keeps a global reference to the
 * object's concrete class in class_ref, which the method ID lookups and ThresholdClass use, and
 * Dispose releases that reference. Outgoing calls look up their JNI method ID once per instance
 * and then call through JNIEnv. Incoming calls go through the n_ methods, which wrap the raw
 * handles without taking ownership and pass the call to the managed implementation. Their
 * delegates are created once and shared.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace Com.Mixpanel.Android.Viewcrawler {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='TrackingDebug']"
	[global::Android.Runtime.Register ("com/mixpanel/android/viewcrawler/TrackingDebug", DoNotGenerateAcw=true)]
	internal class ITrackingDebugInvoker : global::Java.Lang.Object, ITrackingDebug {
		/// <summary>
		/// Keyed by the interface's JNI name. java_class_ref reads the interface class from these
		/// members for Validate, while class_ref holds the runtime class of the wrapped object.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/viewcrawler/TrackingDebug", typeof (ITrackingDebugInvoker));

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

		/// <summary>
		/// Global reference owned by this instance. It is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new ITrackingDebug GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITrackingDebug> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base constructor call, so a handle that does not implement
			// the interface throws InvalidCastException, naming its real Java class, before any
			// wrapper exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.viewcrawler.TrackingDebug"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reference is zeroed after it is deleted, so a second Dispose does not delete it
			// again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

			public ITrackingDebugInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current JNI
				// frame. It is promoted to a global reference, and the local one is freed.
				IntPtr local_ref  = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static, so every instance shares it. It is created the first time the handler is
			/// requested.
			/// </summary>
			static Delegate cb_reportTrack_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetReportTrack_Ljava_lang_String_Handler ()
			{
				if (cb_reportTrack_Ljava_lang_String_ == null)
					cb_reportTrack_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReportTrack_Ljava_lang_String_);
				return cb_reportTrack_Ljava_lang_String_;
			}

			static void n_ReportTrack_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer, because the Java caller owns both handles and nothing is released
				// here.
				global::Com.Mixpanel.Android.Viewcrawler.ITrackingDebug __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Viewcrawler.ITrackingDebug> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.ReportTrack (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per instance and zero until the first ReportTrack. It is looked up on class_ref, the
			/// object's concrete class.
			/// </summary>
			IntPtr id_reportTrack_Ljava_lang_String_;
			public unsafe void ReportTrack (string p0)
			{
				if (id_reportTrack_Ljava_lang_String_ == IntPtr.Zero)
					id_reportTrack_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "reportTrack", "(Ljava/lang/String;)V");
				// NewString creates a local reference. It is deleted after the call so that
				// repeated calls within one native frame do not pile up local references.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_reportTrack_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='UpdatesFromMixpanel']"
	[global::Android.Runtime.Register ("com/mixpanel/android/viewcrawler/UpdatesFromMixpanel", DoNotGenerateAcw=true)]
	internal class IUpdatesFromMixpanelInvoker : global::Java.Lang.Object, IUpdatesFromMixpanel {
		/// <summary>
		/// Follows the same pattern as ITrackingDebugInvoker, for the interface with a Tweaks
		/// getter and SetEventBindings.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/viewcrawler/UpdatesFromMixpanel", typeof (IUpdatesFromMixpanelInvoker));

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

		public static new IUpdatesFromMixpanel GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUpdatesFromMixpanel> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.viewcrawler.UpdatesFromMixpanel"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

			public IUpdatesFromMixpanelInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref  = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_getTweaks;
#pragma warning disable 0169
			/// <summary>
			/// Cached the same way as the other handler delegates.
			/// </summary>
			static Delegate GetGetTweaksHandler ()
			{
				if (cb_getTweaks == null)
					cb_getTweaks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTweaks);
				return cb_getTweaks;
			}

			static IntPtr n_GetTweaks (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanel __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanel> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// Converts the managed result into a new local reference for the Java caller to
				// receive.
				return JNIEnv.ToLocalJniHandle (__this.Tweaks);
			}
#pragma warning restore 0169

			IntPtr id_getTweaks;
			public global::Com.Mixpanel.Android.Mpmetrics.Tweaks Tweaks {
				get {
					if (id_getTweaks == IntPtr.Zero)
						id_getTweaks = JNIEnv.GetMethodID (class_ref, "getTweaks", "()Lcom/mixpanel/android/mpmetrics/Tweaks;");
					// TransferLocalRef hands the local reference returned by CallObjectMethod to
					// the wrapper, so it is not deleted here.
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.Tweaks> (JNIEnv.CallObjectMethod  (Handle, id_getTweaks), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_setEventBindings_Lorg_json_JSONArray_;
#pragma warning disable 0169
			static Delegate GetSetEventBindings_Lorg_json_JSONArray_Handler ()
			{
				if (cb_setEventBindings_Lorg_json_JSONArray_ == null)
					cb_setEventBindings_Lorg_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEventBindings_Lorg_json_JSONArray_);
				return cb_setEventBindings_Lorg_json_JSONArray_;
			}

			static void n_SetEventBindings_Lorg_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanel __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanel> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// The array is wrapped without taking ownership, because the Java caller keeps it.
				global::Org.Json.JSONArray p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.SetEventBindings (p0);
			}
#pragma warning restore 0169

			IntPtr id_setEventBindings_Lorg_json_JSONArray_;
			public unsafe void SetEventBindings (global::Org.Json.JSONArray p0)
			{
				if (id_setEventBindings_Lorg_json_JSONArray_ == IntPtr.Zero)
					id_setEventBindings_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "setEventBindings", "(Lorg/json/JSONArray;)V");
				JValue* __args = stackalloc JValue [1];
				// A null array is passed as a null Java reference. A non-null handle is only
				// borrowed, so unlike ReportTrack's string nothing is deleted after the call.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_setEventBindings_Lorg_json_JSONArray_, __args);
			}
	}

}
#pragma warning restore 1591
