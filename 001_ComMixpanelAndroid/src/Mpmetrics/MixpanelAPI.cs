/*
 * Binds a Java analytics client class and its nested People interface for managed code. Managed
 * callers reach Java through the static peer-member table, which looks up each method by a
 * "name.signature" id. Strings are copied into short-lived Java strings that are freed after the
 * call. Java reaches managed overrides through the n_ callbacks, whose cached delegates come from
 * the getters named in the Register attributes. People values from Java are wrapped in
 * IPeopleInvoker, which calls Java directly through JNIEnv with a method id looked up on the
 * object's concrete class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Mpmetrics {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']"
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/MixpanelAPI", DoNotGenerateAcw=true)]
	public partial class MixpanelAPI : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='MixpanelAPI.People']"
		[Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", "", "Com.Mixpanel.Android.Mpmetrics.MixpanelAPI/IPeopleInvoker")]
		public partial interface IPeople : IJavaObject, Java.Interop.IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='MixpanelAPI.People']/method[@name='setPushRegistrationId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPushRegistrationId", "(Ljava/lang/String;)V", "GetSetPushRegistrationId_Ljava_lang_String_Handler:Com.Mixpanel.Android.Mpmetrics.MixpanelAPI/IPeopleInvoker, mixpanel-android")]
			void SetPushRegistrationId (string p0);
		}

		[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", DoNotGenerateAcw=true)]
		internal partial class IPeopleInvoker : global::Java.Lang.Object, IPeople {

			/// <summary>
			/// Names the Java People interface; its class reference is used only to check handles
			/// in Validate.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", typeof (IPeopleInvoker));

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
			/// Global reference to the wrapped object's concrete class, taken in the constructor
			/// and released in Dispose. ThresholdClass and the method lookup in
			/// SetPushRegistrationId both use it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed wrapper for a Java People handle; transfer says whether this
			/// call takes over the reference.
			/// </summary>
			public static IPeople GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPeople> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs in the constructor initializer, before the base stores the handle, so an
				// object that does not implement People raises InvalidCastException.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.mpmetrics.MixpanelAPI.People"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroed after the delete, so a repeated Dispose does not free the global
				// reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPeopleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class reference from GetObjectClass lives only in the current JNI frame, so
				// it is promoted to a global one and the local one is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_setPushRegistrationId_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Built once and reused. The runtime asks for it by the name in the IPeople Register
			/// attribute when a managed type implements the interface.
			/// </summary>
			static Delegate GetSetPushRegistrationId_Ljava_lang_String_Handler ()
			{
				if (cb_setPushRegistrationId_Ljava_lang_String_ == null)
					cb_setPushRegistrationId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPushRegistrationId_Ljava_lang_String_);
				return cb_setPushRegistrationId_Ljava_lang_String_;
			}

			static void n_SetPushRegistrationId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Java calls in with borrowed references: the target and the string are read with
				// DoNotTransfer, then passed to the managed implementation.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetPushRegistrationId (p0);
			}
#pragma warning restore 0169

			IntPtr id_setPushRegistrationId_Ljava_lang_String_;
			public unsafe void SetPushRegistrationId (string p0)
			{
				// The method id is looked up once per wrapper, on the concrete class, and cached
				// in the instance field.
				if (id_setPushRegistrationId_Ljava_lang_String_ == IntPtr.Zero)
					id_setPushRegistrationId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPushRegistrationId", "(Ljava/lang/String;)V");
				// The managed string becomes a new Java local reference, which is deleted right
				// after the call returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setPushRegistrationId_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/MixpanelAPI", typeof (MixpanelAPI));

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

		protected MixpanelAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getPeople;
#pragma warning disable 0169
		static Delegate GetGetPeopleHandler ()
		{
			if (cb_getPeople == null)
				cb_getPeople = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPeople);
			return cb_getPeople;
		}

		static IntPtr n_GetPeople (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives Java a new local reference to the People value from the managed getter, so a
			// subclass's override supplies it.
			return JNIEnv.ToLocalJniHandle (__this.People);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI.IPeople People {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='getPeople' and count(parameter)=0]"
			[Register ("getPeople", "()Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;", "GetGetPeopleHandler")]
			get {
				const string __id = "getPeople.()Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;";
				try {
					// The result comes back as a local reference; GetObject takes it over with
					// TransferLocalRef, and a zero handle gives null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI.IPeople> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_flush;
#pragma warning disable 0169
		static Delegate GetFlushHandler ()
		{
			if (cb_flush == null)
				cb_flush = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Flush);
			return cb_flush;
		}

		static void n_Flush (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual Flush, so a managed override runs when Java calls flush.
			__this.Flush ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "GetFlushHandler")]
		public virtual unsafe void Flush ()
		{
			const string __id = "flush.()V";
			try {
				// There are no arguments, so null stands in for the argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='getInstance' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
		public static unsafe global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI GetInstance (global::Android.Content.Context p0, string p1)
		{
			const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
			// Created before the try so the finally can free it whether or not the static call
			// throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Context is passed as a zero handle, that is, Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The managed wrapper takes over the returned local reference through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate cb_track_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetTrack_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_track_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_track_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_track_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		static void n_Track_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Mpmetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both arguments are borrowed from the JNI call: the string is copied into a managed
			// string and the JSON object is wrapped without taking ownership, then the virtual
			// Track runs.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='track' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("track", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetTrack_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Track (string p0, global::Org.Json.JSONObject p1)
		{
			const string __id = "track.(Ljava/lang/String;Lorg/json/JSONObject;)V";
			// Only the string needs a new Java object; the JSON object is passed by its existing
			// handle, with null passed as zero.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed in finally, so the local reference does not outlive the call even if Java
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
