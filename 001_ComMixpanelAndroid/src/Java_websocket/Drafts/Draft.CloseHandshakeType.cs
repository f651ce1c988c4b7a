/*
 * Exposes a three-constant Java enum to C#. Each constant property reads the matching static field
 * of the Java class through the shared member table. ValueOf and Values call the enum's static
 * methods of the same names. Apart from that table the managed side keeps no state, so every
 * property read and every call goes through JNI again and returns a wrapper around the Java object
 * it gets back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket.Drafts
{
	public partial class Draft
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']"
		[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType", DoNotGenerateAcw=true)]
		public sealed class CloseHandshakeType : global::Java.Lang.Enum {

			/// <summary>
			/// Resolves the Java class by its JNI name once, when the type is first used. Every
			/// field read and static call below looks up its member id against this table, so the
			/// class string must match the Java class exactly or those lookups fail at run time.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType", typeof (CloseHandshakeType));

			/// <summary>
			/// The `new` modifier hides the member of the same name on the base enum class, so code
			/// that uses this nested type gets this class's handle rather than the base one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited JNI helpers at this type's member table instead of the base
			/// class's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares the object's type against ThresholdClass and ThresholdType to
			/// decide how to dispatch calls. Both values come from the same table, so they always
			/// describe the same class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
	
			// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType None {
				get {
					// The id joins the Java field name to its JNI type signature after a dot. A
					// mismatch in either part makes the static field lookup fail.
					const string __id = "NONE.Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef hands the local reference from the field read to the
					// wrapper lookup, which releases it, so repeated reads do not pile up
					// references. The field itself holds one Java object.
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='ONEWAY']"
			[Register ("ONEWAY")]
			public static global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType Oneway {
				get {
					// Same pattern as None with a different field name. Adding a constant means
					// repeating this block with the new name in both the attribute and the id.
					const string __id = "ONEWAY.Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='TWOWAY']"
			[Register ("TWOWAY")]
			public static global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType Twoway {
				get {
					const string __id = "TWOWAY.Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The runtime uses this to wrap a Java object it already holds. The transfer value
			/// says whether the wrapper takes over the reference or leaves it with its owner.
			/// </summary>
			internal CloseHandshakeType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;", "")]
			public static unsafe global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType ValueOf (string p0)
			{
				// p0 is the name of the Java constant. Java's Enum.valueOf throws for a name that
				// matches no constant, and in that case the invoke call below does not return
				// normally.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;";

				// The managed string is copied into a new Java string, and this method owns that
				// string's local reference.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The one-slot argument buffer lives on the stack. That is enough because the
				// invoke call reads it before the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting the string reference in finally means a failed lookup does not leak
					// one local reference per call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;", "")]
			public static unsafe global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType[] Values ()
			{
				// values() takes no parameters, so null is passed in place of an argument buffer.
				const string __id = "values.()[Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;";

				try {
					// GetArray turns the returned Java array into a managed array of wrappers and,
					// with TransferLocalRef, releases the array reference. Java's values() returns
					// a new array on every call, so changing this result cannot change the enum.
					return (global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType));
				} finally {
				}
			}

		}
	}
}
