/*
 * Gives C# an abstract peer of a Java class whose members take and return handshake, frame, role
 * and byte-buffer objects. Calls run in two directions. C# calls to the virtual members go through
 * the shared member table into Java. When Java calls a method on the peer of a managed subclass,
 * the call arrives in a static n_ method, which finds the managed object and dispatches to its
 * override. Each Get…Handler method named in a Register attribute creates and caches the delegate
 * the runtime binds to that Java method. Subclasses must implement the abstract members, because
 * Java reaches those only through these callbacks. The static members call Java statics directly
 * and cannot be replaced.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket.Drafts
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']"
	[global::Android.Runtime.Register("com/mixpanel/android/java_websocket/drafts/Draft", DoNotGenerateAcw=true)]
	public abstract partial class Draft : global::Java.Lang.Object {

		/// <summary>
		/// The member table for the Java class. All instance calls, field access and static calls
		/// in this class resolve their ids here, while the nested enum types keep their own tables.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/drafts/Draft", typeof (Draft));

		/// <summary>
		/// The JNI class handle comes from the table rather than a separate lookup, so it always
		/// names the same class the member ids are resolved against.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// A managed subclass inherits this table unless it overrides the property, so its calls
		/// still resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// When the object's type equals ThresholdType, virtual members call Java virtually. For a
		/// managed subclass, the base implementation is called non-virtually, so an override that
		/// calls the base member does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	
		/// <summary>
		/// Builds the Java peer only when no handle is present yet; when the Java side created the
		/// object and is activating this wrapper, the handle is already bound and this returns
		/// without creating a second Java object.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Draft ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance is given the runtime type, so for a managed subclass it creates
			// an object of that subclass's Java class rather than of the abstract Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// Binding the handle between the two creation steps is what links the new Java object
			// to this wrapper. TransferLocalRef lets the wrapper take over the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same no-argument constructor signature used to start
			// it. The two signature strings must stay identical.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the getRole callback. It starts as null and is created on first
		/// request.
		/// </summary>
		static Delegate cb_getRole;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in Role's Register attribute. When the runtime registers native
		/// methods for a managed subclass, it binds getRole on that subclass's Java class to the
		/// delegate returned here.
		/// </summary>
		static Delegate GetGetRoleHandler ()
		{
			// The delegate is built only while the field is still null and is reused for every
			// later registration.
			if (cb_getRole == null)
				cb_getRole = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRole);
			return cb_getRole;
		}

		/// <summary>
		/// Entry point when Java calls getRole on a subclass peer. It finds the wrapper for the
		/// Java object without taking ownership of the caller's reference, reads Role so that a
		/// managed override answers, and returns a new local reference for Java to take.
		/// </summary>
		static IntPtr n_GetRole (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Role);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='getRole' and count(parameter)=0]"
		public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.WebSocketRole Role {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='getRole' and count(parameter)=0]"
			[Register ("getRole", "()Lcom/mixpanel/android/java_websocket/WebSocket$Role;", "GetGetRoleHandler")]
			get {
				const string __id = "getRole.()Lcom/mixpanel/android/java_websocket/WebSocket$Role;";
				try {
					// No arguments are needed, so null is passed. The virtual invoke resolves
					// getRole against the object's Java class, so an override there is what
					// answers.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned reference is handed to the wrapper lookup, which releases it
					// once the managed role object is obtained.
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketRole> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the two-argument client acceptance callback, filled on first request
		/// like the others.
		/// </summary>
		static Delegate cb_acceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
#pragma warning disable 0169
		static Delegate GetAcceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler ()
		{
			if (cb_acceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ == null)
				cb_acceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AcceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_);
			return cb_acceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
		}

		/// <summary>
		/// Runs when Java calls acceptHandshakeAsClient on a subclass peer. The object and both
		/// handshake arguments are wrapped with DoNotTransfer because their references belong to
		/// the JNI call frame. The HandshakeState from the override is returned as a new local
		/// reference.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AcceptHandshakeAsClient (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='acceptHandshakeAsClient' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ServerHandshake']]"
		[Register ("acceptHandshakeAsClient", "(Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshake;)Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsClient (global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p1);

		/// <summary>
		/// Delegate cache for the one-argument server acceptance callback.
		/// </summary>
		static Delegate cb_acceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
#pragma warning disable 0169
		static Delegate GetAcceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler ()
		{
			if (cb_acceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == null)
				cb_acceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AcceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_);
			return cb_acceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Same dispatch as the client version, with one client handshake argument. Because the C#
		/// method is abstract, the subclass's implementation always produces the answer here.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AcceptHandshakeAsServer (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='acceptHandshakeAsServer' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake']]"
		[Register ("acceptHandshakeAsServer", "(Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)Lcom/mixpanel/android/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsServer (global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0);

		/// <summary>
		/// Delegate cache for the basicAccept callback, which takes handshake data and returns a
		/// Java boolean.
		/// </summary>
		static Delegate cb_basicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
#pragma warning disable 0169
		static Delegate GetBasicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler ()
		{
			if (cb_basicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ == null)
				cb_basicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_BasicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_);
			return cb_basicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
		}

		/// <summary>
		/// A Java boolean maps straight onto a C# bool, so the result needs no reference conversion
		/// on its way back to Java.
		/// </summary>
		static bool n_BasicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.BasicAccept (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='basicAccept' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.Handshakedata']]"
		[Register ("basicAccept", "(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)Z", "GetBasicAccept_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler")]
		protected virtual unsafe bool BasicAccept (global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0)
		{
			// BasicAccept is protected, so from C# only Draft and its subclasses can call it. A
			// null p0 is sent as a Java null.
			const string __id = "basicAccept.(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The cast requires p0's implementation to derive from Java.Lang.Object, so any other
			// implementation of the interface throws InvalidCastException here.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				// The boolean result comes straight from the Java method, or from a subclass
				// override when the object's Java class has one.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for checkAlloc, whose Java signature takes and returns an int.
		/// </summary>
		static Delegate cb_checkAlloc_I;
#pragma warning disable 0169
		static Delegate GetCheckAlloc_IHandler ()
		{
			if (cb_checkAlloc_I == null)
				cb_checkAlloc_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_CheckAlloc_I);
			return cb_checkAlloc_I;
		}

		/// <summary>
		/// Passes the int from Java to the override unchanged and returns the override's int
		/// unchanged. Neither direction involves an object reference.
		/// </summary>
		static int n_CheckAlloc_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CheckAlloc (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='checkAlloc' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("checkAlloc", "(I)I", "GetCheckAlloc_IHandler")]
		public virtual unsafe int CheckAlloc (int p0)
		{
			// The `(I)I` in the id means one int in and one int out. This side does no range check
			// on p0 and sends it as given.
			const string __id = "checkAlloc.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			try {
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for continuousFrame, which takes an opcode, a byte buffer and a boolean.
		/// </summary>
		static Delegate cb_continuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z;
#pragma warning disable 0169
		static Delegate GetContinuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_ZHandler ()
		{
			if (cb_continuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z == null)
				cb_continuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_ContinuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z);
			return cb_continuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z;
		}

		/// <summary>
		/// The opcode and buffer are wrapped without taking ownership, and the boolean arrives as a
		/// plain value. JavaList.ToLocalJniHandle turns the override's list into a Java list
		/// reference for the caller.
		/// </summary>
		static IntPtr n_ContinuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.ContinuousFrame (p0, p1, p2));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='continuousFrame' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.framing.Framedata.Opcode'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='boolean']]"
		[Register ("continuousFrame", "(Lcom/mixpanel/android/java_websocket/framing/Framedata$Opcode;Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetContinuousFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_ZHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> ContinuousFrame (global::Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode p0, global::Java.Nio.ByteBuffer p1, bool p2)
		{
			const string __id = "continuousFrame.(Lcom/mixpanel/android/java_websocket/framing/Framedata$Opcode;Ljava/nio/ByteBuffer;Z)Ljava/util/List;";
			// The three slots hold the opcode, the buffer and then the boolean, in Java parameter
			// order. JNI matches arguments by position against the signature, so the order must
			// not change.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// FromJniHandle gives the returned java.util.List back as an IList of frames and
				// takes over its local reference.
				return global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object. Subclasses must forward to it so
		/// the runtime can activate them from an object that Java created.
		/// </summary>
		protected Draft (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Wraps an instance field of the Java object directly, with no method call in between. It
		/// is protected, so only subclasses can read or write it from C#.
		/// </summary>
		[Register ("continuousFrameType")]
		protected Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode ContinuousFrameType {
			get {
				const string __id = "continuousFrameType.Lcom/mixpanel/android/java_websocket/framing/Framedata$Opcode;";
				try {
					// Each read fetches the field's current value from Java, so a value written on
					// either side is seen on the next read.
					var __rm = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "continuousFrameType.Lcom/mixpanel/android/java_websocket/framing/Framedata$Opcode;";
				// ToLocalJniHandle produces a local reference for the new value, or a zero handle
				// for null, which stores a Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// After the store, the Java field holds its own reference, so the local one is
					// released even if setting the field throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for copyInstance, which takes no arguments and returns another Draft.
		/// </summary>
		static Delegate cb_copyInstance;
#pragma warning disable 0169
		static Delegate GetCopyInstanceHandler ()
		{
			if (cb_copyInstance == null)
				cb_copyInstance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CopyInstance);
			return cb_copyInstance;
		}

		/// <summary>
		/// The Draft returned by the subclass's copy is handed back as a local reference. For a
		/// managed object, Java receives that object's Java peer.
		/// </summary>
		static IntPtr n_CopyInstance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CopyInstance ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='copyInstance' and count(parameter)=0]"
		[Register ("copyInstance", "()Lcom/mixpanel/android/java_websocket/drafts/Draft;", "GetCopyInstanceHandler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft CopyInstance ();

		/// <summary>
		/// Delegate cache for createBinaryFrame, which turns one frame object into a byte buffer.
		/// </summary>
		static Delegate cb_createBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetCreateBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_createBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_createBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_);
			return cb_createBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// The frame is wrapped as IFramedata without ownership, and the override's ByteBuffer is
		/// returned as a new local reference.
		/// </summary>
		static IntPtr n_CreateBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateBinaryFrame (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='createBinaryFrame' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[Register ("createBinaryFrame", "(Lcom/mixpanel/android/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;", "GetCreateBinaryFrame_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler")]
		public abstract global::Java.Nio.ByteBuffer CreateBinaryFrame (global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p0);

		/// <summary>
		/// Delegate cache for the string overload of createFrames. The field, handler and callback
		/// names include the Java parameter types so that each overload gets its own delegate.
		/// </summary>
		static Delegate cb_createFrames_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetCreateFrames_Ljava_lang_String_ZHandler ()
		{
			if (cb_createFrames_Ljava_lang_String_Z == null)
				cb_createFrames_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_CreateFrames_Ljava_lang_String_Z);
			return cb_createFrames_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Runs when Java calls createFrames with a string. The Java string is copied into a
		/// managed string, the reference stays with the call frame, and the override's frame list
		/// is converted to a Java list.
		/// </summary>
		static IntPtr n_CreateFrames_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.CreateFrames (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the ByteBuffer overload of createFrames. It is kept apart from the
		/// string overload because the Java signatures differ.
		/// </summary>
		static Delegate cb_createFrames_Ljava_nio_ByteBuffer_Z;
#pragma warning disable 0169
		static Delegate GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler ()
		{
			if (cb_createFrames_Ljava_nio_ByteBuffer_Z == null)
				cb_createFrames_Ljava_nio_ByteBuffer_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_CreateFrames_Ljava_nio_ByteBuffer_Z);
			return cb_createFrames_Ljava_nio_ByteBuffer_Z;
		}

		/// <summary>
		/// Same flow as the string overload, except the buffer is wrapped rather than copied into a
		/// managed value before the override runs.
		/// </summary>
		static IntPtr n_CreateFrames_Ljava_nio_ByteBuffer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.CreateFrames (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='createFrames' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("createFrames", "(Ljava/lang/String;Z)Ljava/util/List;", "GetCreateFrames_Ljava_lang_String_ZHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> CreateFrames (string p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='createFrames' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='boolean']]"
		[Register ("createFrames", "(Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> CreateFrames (global::Java.Nio.ByteBuffer p0, bool p1);

		/// <summary>
		/// Delegate cache for the two-argument createHandshake callback.
		/// </summary>
		static Delegate cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_;
#pragma warning disable 0169
		static Delegate GetCreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Handler ()
		{
			if (cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ == null)
				cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_);
			return cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_;
		}

		/// <summary>
		/// Wraps the handshake data and role without ownership, calls the two-argument
		/// CreateHandshake, and returns its list of ByteBuffers as a Java list reference.
		/// </summary>
		static IntPtr n_CreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketRole> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__this.CreateHandshake (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='createHandshake' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.Handshakedata'] and parameter[2][@type='com.mixpanel.android.java_websocket.WebSocket.Role']]"
		[Register ("createHandshake", "(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;Lcom/mixpanel/android/java_websocket/WebSocket$Role;)Ljava/util/List;", "GetCreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> CreateHandshake (global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0, global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p1)
		{
			const string __id = "createHandshake.(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;Lcom/mixpanel/android/java_websocket/WebSocket$Role;)Ljava/util/List;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Each object argument is its Java handle, or a Java null when the C# argument is
			// null. The handshake data must be a Java.Lang.Object implementation for the cast to
			// succeed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The java.util.List result is exposed as an IList of ByteBuffers, and its local
				// reference passes to the wrapper.
				return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument createHandshake overload, which adds a boolean
		/// after the role.
		/// </summary>
		static Delegate cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z;
#pragma warning disable 0169
		static Delegate GetCreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ZHandler ()
		{
			if (cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z == null)
				cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_CreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z);
			return cb_createHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z;
		}

		/// <summary>
		/// Same as the two-argument callback, but the boolean is passed straight through to the
		/// three-argument override.
		/// </summary>
		static IntPtr n_CreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketRole> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__this.CreateHandshake (p0, p1, p2));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='createHandshake' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.Handshakedata'] and parameter[2][@type='com.mixpanel.android.java_websocket.WebSocket.Role'] and parameter[3][@type='boolean']]"
		[Register ("createHandshake", "(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;Lcom/mixpanel/android/java_websocket/WebSocket$Role;Z)Ljava/util/List;", "GetCreateHandshake_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ZHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> CreateHandshake (global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p0, global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p1, bool p2)
		{
			const string __id = "createHandshake.(Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;Lcom/mixpanel/android/java_websocket/WebSocket$Role;Z)Ljava/util/List;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The boolean goes in the third slot to match the `Z` at the end of the signature.
			__args [2] = new JniArgumentValue (p2);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getCloseHandshakeType.
		/// </summary>
		static Delegate cb_getCloseHandshakeType;
#pragma warning disable 0169
		static Delegate GetGetCloseHandshakeTypeHandler ()
		{
			if (cb_getCloseHandshakeType == null)
				cb_getCloseHandshakeType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCloseHandshakeType);
			return cb_getCloseHandshakeType;
		}

		/// <summary>
		/// Asks the subclass's implementation for its close handshake type and returns that enum
		/// constant to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetCloseHandshakeType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCloseHandshakeType ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='getCloseHandshakeType' and count(parameter)=0]"
		[Register ("getCloseHandshakeType", "()Lcom/mixpanel/android/java_websocket/drafts/Draft$CloseHandshakeType;", "GetGetCloseHandshakeTypeHandler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft.CloseHandshakeType GetCloseHandshakeType ();

		/// <summary>
		/// Delegate cache for the client-side request post-processing callback.
		/// </summary>
		static Delegate cb_postProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_;
#pragma warning disable 0169
		static Delegate GetPostProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_Handler ()
		{
			if (cb_postProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_ == null)
				cb_postProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PostProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_);
			return cb_postProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_;
		}

		/// <summary>
		/// Wraps the incoming client handshake builder without ownership. The builder returned by
		/// the override goes back to Java as a local reference; it may be the same object or a
		/// different one.
		/// </summary>
		static IntPtr n_PostProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilder p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PostProcessHandshakeRequestAsClient (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='postProcessHandshakeRequestAsClient' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshakeBuilder']]"
		[Register ("postProcessHandshakeRequestAsClient", "(Lcom/mixpanel/android/java_websocket/handshake/ClientHandshakeBuilder;)Lcom/mixpanel/android/java_websocket/handshake/ClientHandshakeBuilder;", "GetPostProcessHandshakeRequestAsClient_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshakeBuilder_Handler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilder PostProcessHandshakeRequestAsClient (global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshakeBuilder p0);

		/// <summary>
		/// Delegate cache for the server-side response post-processing callback.
		/// </summary>
		static Delegate cb_postProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_;
#pragma warning disable 0169
		static Delegate GetPostProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_Handler ()
		{
			if (cb_postProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_ == null)
				cb_postProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PostProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_);
			return cb_postProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_;
		}

		/// <summary>
		/// Takes the client handshake and a server handshake builder, and returns the override's
		/// result. The Java signature allows any HandshakeBuilder to be returned, not only a server
		/// builder.
		/// </summary>
		static IntPtr n_PostProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PostProcessHandshakeResponseAsServer (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='postProcessHandshakeResponseAsServer' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ServerHandshakeBuilder']]"
		[Register ("postProcessHandshakeResponseAsServer", "(Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshakeBuilder;)Lcom/mixpanel/android/java_websocket/handshake/HandshakeBuilder;", "GetPostProcessHandshakeResponseAsServer_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshakeBuilder_Handler")]
		public abstract global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilder PostProcessHandshakeResponseAsServer (global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='readLine' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readLine", "(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer ReadLine (global::Java.Nio.ByteBuffer p0)
		{
			// This is a static method with no connector in its Register attribute, so there is no
			// callback for it and subclasses cannot replace it. The call goes through
			// StaticMethods with no target object.
			const string __id = "readLine.(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned buffer's local reference passes to the wrapper, so the caller gets
				// a ByteBuffer wrapper and no reference is left over.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='readStringLine' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readStringLine", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadStringLine (global::Java.Nio.ByteBuffer p0)
		{
			// Also static and not overridable. The Java string result is copied into a managed
			// string, and its local reference is released by GetString.
			const string __id = "readStringLine.(Ljava/nio/ByteBuffer;)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for reset. Because the Java method returns void, the delegate type is an
		/// Action rather than a Func.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Runs when Java calls reset on a subclass peer. It finds the managed object and calls its
		/// Reset override, and returns nothing to Java.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler")]
		public abstract void Reset ();

		/// <summary>
		/// Delegate cache for setParseMode, which takes a role and returns void.
		/// </summary>
		static Delegate cb_setParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_;
#pragma warning disable 0169
		static Delegate GetSetParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Handler ()
		{
			if (cb_setParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ == null)
				cb_setParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_);
			return cb_setParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_;
		}

		/// <summary>
		/// Wraps the role argument without ownership and hands it to SetParseMode, so a managed
		/// override can see the role Java passed.
		/// </summary>
		static void n_SetParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketRole> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetParseMode (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='setParseMode' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket.Role']]"
		[Register ("setParseMode", "(Lcom/mixpanel/android/java_websocket/WebSocket$Role;)V", "GetSetParseMode_Lcom_mixpanel_android_java_websocket_WebSocket_Role_Handler")]
		public virtual unsafe void SetParseMode (global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p0)
		{
			const string __id = "setParseMode.(Lcom/mixpanel/android/java_websocket/WebSocket$Role;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null role is sent as a Java null. This side does no check on the value.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				// The call resolves against the object's Java class, so an override of
				// setParseMode there is what runs, and nothing is returned.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for translateFrame, which turns a byte buffer into a list of frames.
		/// </summary>
		static Delegate cb_translateFrame_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetTranslateFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_translateFrame_Ljava_nio_ByteBuffer_ == null)
				cb_translateFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TranslateFrame_Ljava_nio_ByteBuffer_);
			return cb_translateFrame_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the incoming buffer without ownership and returns the override's frame list to
		/// Java as a Java list reference.
		/// </summary>
		static IntPtr n_TranslateFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.TranslateFrame (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='translateFrame' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("translateFrame", "(Ljava/nio/ByteBuffer;)Ljava/util/List;", "GetTranslateFrame_Ljava_nio_ByteBuffer_Handler")]
		public abstract global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> TranslateFrame (global::Java.Nio.ByteBuffer p0);

		/// <summary>
		/// Delegate cache for translateHandshake.
		/// </summary>
		static Delegate cb_translateHandshake_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetTranslateHandshake_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_translateHandshake_Ljava_nio_ByteBuffer_ == null)
				cb_translateHandshake_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TranslateHandshake_Ljava_nio_ByteBuffer_);
			return cb_translateHandshake_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the buffer, calls TranslateHandshake so that a managed override answers, and
		/// returns the handshake data as a new local reference.
		/// </summary>
		static IntPtr n_TranslateHandshake_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TranslateHandshake (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='translateHandshake' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("translateHandshake", "(Ljava/nio/ByteBuffer;)Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;", "GetTranslateHandshake_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata TranslateHandshake (global::Java.Nio.ByteBuffer p0)
		{
			const string __id = "translateHandshake.(Ljava/nio/ByteBuffer;)Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				// With a non-null buffer, the virtual invoke runs the Java implementation or a
				// Java subclass's override and returns handshake data.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is exposed through the IHandshakedata interface, and the reference
				// from the call passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/method[@name='translateHandshakeHttp' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='com.mixpanel.android.java_websocket.WebSocket.Role']]"
		[Register ("translateHandshakeHttp", "(Ljava/nio/ByteBuffer;Lcom/mixpanel/android/java_websocket/WebSocket$Role;)Lcom/mixpanel/android/java_websocket/handshake/HandshakeBuilder;", "")]
		public static unsafe global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilder TranslateHandshakeHttp (global::Java.Nio.ByteBuffer p0, global::Com.Mixpanel.Android.Java_websocket.WebSocketRole p1)
		{
			// A static call with two arguments, a buffer and a role, and no connector, so it is
			// not overridable. Both arguments become Java nulls when null.
			const string __id = "translateHandshakeHttp.(Ljava/nio/ByteBuffer;Lcom/mixpanel/android/java_websocket/WebSocket$Role;)Lcom/mixpanel/android/java_websocket/handshake/HandshakeBuilder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The HandshakeBuilder result is wrapped through its interface, and the local
				// reference from the call is consumed.
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/field[@name='FLASH_POLICY_REQUEST']"
		[Register ("FLASH_POLICY_REQUEST")]
		public static global::System.Collections.Generic.IList<byte> FlashPolicyRequest {
			get {
				// `[B` is the JNI signature of a byte array. The field is read fresh from Java on
				// each access.
				const string __id = "FLASH_POLICY_REQUEST.[B";
			
				var __v = _members.StaticFields.GetObjectValue (__id);
				// JavaArray<byte>.FromJniHandle returns the Java byte array as an IList<byte> and
				// takes over the local reference from the field read.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/field[@name='INITIAL_FAMESIZE']"
		[Register ("INITIAL_FAMESIZE")]
		public static int InitialFamesize {
			// Each read asks Java for the current int value of INITIAL_FAMESIZE, so nothing is
			// cached here.
			get {
				const string __id = "INITIAL_FAMESIZE.I";
			
				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			// Writes the Java static field directly. The new value is seen by every Java user of
			// the class in the process and by later reads through this property.
			set {
				const string __id = "INITIAL_FAMESIZE.I";
			
				_members.StaticFields.SetValue (__id, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.mixpanel.android.java_websocket.drafts']/class[@name='Draft']/field[@name='MAX_FAME_SIZE']"
		[Register ("MAX_FAME_SIZE")]
		public static int MaxFameSize {
			// Like InitialFamesize, this reads the Java int each time, so the value is always
			// current.
			get {
				const string __id = "MAX_FAME_SIZE.I";
			
				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			// Writes MAX_FAME_SIZE in Java for the whole process. This side does no check that it
			// stays consistent with INITIAL_FAMESIZE or any other value.
			set {
				const string __id = "MAX_FAME_SIZE.I";
			
				_members.StaticFields.SetValue (__id, value);
			}
		}
	}
}
