/*
 * Wraps a two-constant Java enum, Matched and NotMatched, for C#. The constant properties read
 * static fields of the Java class, and ValueOf and Values call its static methods. All of them
 * resolve through one shared member table and cache nothing beyond it, so each access is a fresh
 * JNI call. In this document, Draft's client and server handshake acceptance methods return values
 * of this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket.Drafts
{
	public partial class Draft
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.HandshakeState']"
		[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/drafts/Draft$HandshakeState", DoNotGenerateAcw=true)]
		public sealed class HandshakeState : global::Java.Lang.Enum {

			/// <summary>
			/// Binds this type to its Java class by JNI name. Every id string below is looked up in
			/// this table, so the names in the ids must match the Java class exactly.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/drafts/Draft$HandshakeState", typeof (HandshakeState));

			/// <summary>
			/// Hides the base enum class's handle so that code using this nested type gets this
			/// class instead.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Makes the inherited JNI helpers use this type's table rather than the one on the
			/// base class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime uses these two values to tell an object of exactly this class from any
			/// other class when it dispatches calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
	
			// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.HandshakeState']/field[@name='MATCHED']"
			[Register ("MATCHED")]
			public static global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState Matched {
				get {
					// The id pairs the Java field name with its JNI type signature. Both parts
					// must match the Java declaration.
					const string __id = "MATCHED.Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					// With TransferLocalRef the wrapper lookup consumes the local reference from
					// the field read, so repeated reads do not accumulate references.
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.HandshakeState']/field[@name='NOT_MATCHED']"
			[Register ("NOT_MATCHED")]
			public static global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState NotMatched {
				get {
					// The Java field name contains an underscore while the C# property name does
					// not. The Register attribute and this id carry the Java spelling.
					const string __id = "NOT_MATCHED.Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Called by the runtime to wrap an existing Java object. The transfer value decides
			/// whether the wrapper takes over the reference or leaves it alone.
			/// </summary>
			internal HandshakeState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.HandshakeState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;", "")]
			public static unsafe global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState ValueOf (string p0)
			{
				// Java's valueOf throws when p0 names no constant, and the invoke call then does
				// not return normally.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;";

				// Creates a Java copy of p0, whose local reference this method must release.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The finally block releases the string even when the lookup throws, so
					// repeated failures do not leak references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.HandshakeState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;", "")]
			public static unsafe global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState[] Values ()
			{
				// values() takes no parameters, so null is passed instead of an argument buffer.
				const string __id = "values.()[Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;";

				try {
					// The Java array is converted to a managed array of wrappers and its reference
					// is released. Java builds a new array on each call, so callers may change the
					// result without affecting the enum.
					return (global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState));
				} finally {
				}
			}

		}
	}
}
