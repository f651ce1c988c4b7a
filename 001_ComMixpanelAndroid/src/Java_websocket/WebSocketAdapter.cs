/*
 * Managed peer for a Java WebSocket listener adapter class, letting C# subclasses receive the
 * listener callbacks and still reach the Java adapter's own methods. Calls run both ways through
 * the shared static _members table. From Java, each callback enters through a connector method
 * named in its Register attribute, which lazily builds and caches a delegate over an n_ method;
 * that method wraps the raw JNI handles as managed objects and calls the virtual or abstract
 * member. From C#, the non-abstract members pack their arguments into JniArgumentValue slots and
 * invoke the Java method by name and signature. Concrete subclasses must implement every abstract
 * member.
 */
namespace Com.Mixpanel.Android.Java_websocket
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']"
	[global::Android.Runtime.Register("com/mixpanel/android/java_websocket/WebSocketAdapter", DoNotGenerateAcw=true)]
	public abstract class WebSocketAdapter : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener
	{
		/// <summary>
		/// Shared by every instance and by every static callback below: it binds the JNI class name
		/// to this managed type, and its InstanceMethods finds each Java method from the
		/// "name.signature" key strings the methods pass in. A wrong class string is not caught at
		/// build time; it only fails at runtime, when the first lookup is made.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mixpanel/android/java_websocket/WebSocketAdapter", typeof (WebSocketAdapter));

		/// <summary>
		/// Raw JNI class handle taken from _members, the same value ThresholdClass returns, kept
		/// internal so code elsewhere in the assembly can reach the class handle without an
		/// instance.
		/// </summary>
		internal static global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overriding this makes the base Java.Lang.Object machinery use this class's member table,
		/// so method lookups on any instance, including subclass instances, start from the Java
		/// adapter class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType this marks the dispatch boundary. When the instance's
		/// managed type is exactly this class, calls into Java go through normal virtual dispatch.
		/// When it is a managed subclass calling a base member, the call is made non-virtually on
		/// the adapter class, so it reaches the Java adapter's own method instead of bouncing back
		/// into the managed override.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type registered in _members; a subclass instance's type differs from
		/// it, which is what routes base calls onto the non-virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Subclasses chain to this when the runtime wraps a Java object that already exists.
		/// javaReference is that object, and transfer says whether this peer takes over the
		/// reference and releases it later, or only borrows it.
		/// </summary>
		protected WebSocketAdapter (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/constructor[@name='WebSocketAdapter' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe WebSocketAdapter () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// "()V" is the JNI signature of the Java no-argument constructor: an empty parameter
			// list and a void return.
			const string __id = "()V";

			// If a handle is already set by the time the base constructor returns, this instance
			// is already bound to a Java object; returning here stops a second Java object from
			// being created and attached over the first.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// GetType() is passed rather than this class because the class is abstract. The
				// Java object is therefore made for the concrete managed subclass, whose Java
				// counterpart is what lets Java calls reach the overrides. The result holds a JNI
				// local reference.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// TransferLocalRef lets the peer take over the local reference and keep a handle
				// that outlives the current JNI frame, releasing the local one. Without this step
				// the new Java object would not stay tied to this instance after the constructor
				// returns.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Runs after SetHandle so the Java object is already tied to this managed instance
				// when construction completes. A Java constructor calling back into an override at
				// that point can then find this object.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getFlashPolicy. It stays null until the connector
		/// below first runs and is reused after that.
		/// </summary>
		static global::System.Delegate cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_;

		/// <summary>
		/// Connector named by the Register attribute on GetFlashPolicy. The runtime looks it up by
		/// that exact name when it binds the Java method for a subclass, so renaming it without
		/// changing the attribute string breaks the override hookup.
		/// </summary>
		static global::System.Delegate GetGetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			// Created once on first use. JNINativeWrapper.CreateDelegate wraps n_GetFlashPolicy so
			// that an exception from a managed override is handled at the JNI boundary instead of
			// unwinding through Java frames. The Func shape is JNIEnv, Java this, one object
			// argument and an object result, all as raw pointers.
			if (cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_GetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_));
			// Every call after the first returns the same wrapper instance, so all bindings of
			// this method share one delegate.
			return cb_getFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Java-side entry for getFlashPolicy: turns the raw handles into managed objects, calls
		/// the possibly overridden GetFlashPolicy, and hands a Java string back.
		/// </summary>
		static global::System.IntPtr n_GetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			// DoNotTransfer because the this and argument references belong to the calling Java
			// frame and are only borrowed. GetObject returns the managed peer already registered
			// for the handle, so __this is the subclass instance whose override should run.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The WebSocket argument comes back as the IWebSocket interface wrapper; a null handle
			// from Java gives null here.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java string, and that reference is returned
			// to Java as the method's String value.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetFlashPolicy (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='getFlashPolicy' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[global::Android.Runtime.Register("getFlashPolicy", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/lang/String;", "GetGetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public virtual unsafe string GetFlashPolicy (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			// __id joins the Java method name and its JNI signature with a dot: one WebSocket
			// parameter (L...;) in, java.lang.String out. InstanceMethods finds the method by this
			// key, so it must match the Java declaration character for character.
			const string __id = "getFlashPolicy.(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/lang/String;";

			// One slot per Java parameter. stackalloc keeps the argument block on the stack for
			// this one call, which is why the method is marked unsafe.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null p0 becomes a Java null. A non-null p0 is cast to Java.Lang.Object to reach
			// its handle, so an IWebSocket implementation that does not derive from
			// Java.Lang.Object fails here with InvalidCastException.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

			try {
				// On a subclass instance this is the non-virtual call described at ThresholdClass,
				// so an override calling base.GetFlashPolicy gets the Java adapter's own result.
				// The returned local reference is turned into a managed string, and
				// TransferLocalRef releases it.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onWebsocketHandshakeReceivedAsClient callback delegate; null until Java
		/// first binds the method through the connector below.
		/// </summary>
		static global::System.Delegate cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;

		static global::System.Delegate GetOnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler ()
		{
			// Action because the Java method returns void. The five pointers are JNIEnv, Java
			// this, and the WebSocket, ClientHandshake and ServerHandshake handles, in that order,
			// matching the n_ parameters one for one.
			if (cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ == null)
				cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_));
			return cb_onWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_;
		}

		/// <summary>
		/// Java-side entry for the client handshake callback: unwraps the three references and
		/// passes them on to the possibly overridden member.
		/// </summary>
		static void n_OnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Both handshake references are borrowed from the Java frame with DoNotTransfer, like
			// p0, and are wrapped as their interface types; a null handle yields null.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p2 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls through the virtual member, so a subclass override runs with the wrapped
			// arguments.
			__this.OnWebsocketHandshakeReceivedAsClient (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketHandshakeReceivedAsClient' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake'] and parameter[3][@type='com.mixpanel.android.java_websocket.handshake.ServerHandshake']]"
		[global::Android.Runtime.Register("onWebsocketHandshakeReceivedAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshake;)V", "GetOnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler")]
		public virtual unsafe void OnWebsocketHandshakeReceivedAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p2)
		{
			// Decoded signature: WebSocket, ClientHandshake and ServerHandshake objects in, V for
			// a void return. The __args slots below must follow this same order.
			const string __id = "onWebsocketHandshakeReceivedAsClient.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshake;)V";

			// Three slots, filled in Java parameter order; each null becomes a Java null, and each
			// non-null interface argument must derive from Java.Lang.Object to pass the cast.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);

			try {
				// Void call, so nothing is converted back. On a subclass instance this is the
				// non-virtual call to the Java adapter's method, which is the path a base call
				// from an override takes.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the server handshake callback delegate, filled on first use by the connector
		/// below.
		/// </summary>
		static global::System.Delegate cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;

		static global::System.Delegate GetOnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler ()
		{
			// Func rather than Action: the last IntPtr is the returned ServerHandshakeBuilder
			// handle, after JNIEnv, this, and the WebSocket, Draft and ClientHandshake handles.
			if (cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == null)
				cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_));
			return cb_onWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Java-side entry for the server handshake callback; unlike the client one, it has to hand
		/// an object back to Java.
		/// </summary>
		static global::System.IntPtr n_OnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Draft is a concrete class rather than an interface, so it is wrapped as that class
			// type.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p2 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the builder that the managed
			// member returned, which becomes the Java method's return value.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OnWebsocketHandshakeReceivedAsServer (p0, p1, p2));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketHandshakeReceivedAsServer' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.drafts.Draft'] and parameter[3][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake']]"
		[global::Android.Runtime.Register("onWebsocketHandshakeReceivedAsServer", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/drafts/Draft;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)Lcom/mixpanel/android/java_websocket/handshake/ServerHandshakeBuilder;", "GetOnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler")]
		public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2)
		{
			// Signature: WebSocket, Draft and ClientHandshake in; the L...; after the closing
			// parenthesis is the ServerHandshakeBuilder return type.
			const string __id = "onWebsocketHandshakeReceivedAsServer.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/drafts/Draft;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)Lcom/mixpanel/android/java_websocket/handshake/ServerHandshakeBuilder;";

			var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Draft exposes Handle directly, so unlike the two interface arguments it needs no
			// cast to Java.Lang.Object and cannot fail with InvalidCastException.
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : p1.Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);

			try {
				// The returned local reference is wrapped as IServerHandshakeBuilder with
				// TransferLocalRef, so the wrapper takes it over; a Java null return gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onWebsocketHandshakeSentAsClient callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;

		static global::System.Delegate GetOnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler ()
		{
			// Four pointers and no result: JNIEnv, this, the WebSocket handle and the
			// ClientHandshake handle.
			if (cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ == null)
				cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_));
			return cb_onWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Java-side entry for the sent-handshake callback, following the same borrow-and-wrap
		/// steps as the received-handshake entries.
		/// </summary>
		static void n_OnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual member, so a subclass override sees the wrapped WebSocket
			// and ClientHandshake.
			__this.OnWebsocketHandshakeSentAsClient (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketHandshakeSentAsClient' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake']]"
		[global::Android.Runtime.Register("onWebsocketHandshakeSentAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)V", "GetOnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler")]
		public virtual unsafe void OnWebsocketHandshakeSentAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1)
		{
			// Signature: WebSocket and ClientHandshake in, void out.
			const string __id = "onWebsocketHandshakeSentAsClient.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)V";

			// Two slots, WebSocket first, then ClientHandshake.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

			try {
				// Void Java call; on a subclass instance it runs the Java adapter's own method
				// non-virtually.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onWebsocketMessageFragment callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;

		static global::System.Delegate GetOnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			// Same four-pointer Action shape as the sent-handshake callback: JNIEnv, this, the
			// WebSocket handle and the Framedata handle.
			if (cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_));
			return cb_onWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Java-side entry for a message fragment: wraps the socket and the frame and hands both to
		/// the virtual member.
		/// </summary>
		static void n_OnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The frame is wrapped as the IFramedata interface around the same Java object,
			// borrowed with DoNotTransfer.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessageFragment (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketMessageFragment' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[global::Android.Runtime.Register("onWebsocketMessageFragment", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler")]
		public virtual unsafe void OnWebsocketMessageFragment (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			// Signature: WebSocket and Framedata in, void out.
			const string __id = "onWebsocketMessageFragment.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V";

			// Two slots in Java parameter order; the IFramedata value must derive from
			// Java.Lang.Object or be null.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

			try {
				// Void Java call on the adapter class, reached non-virtually from a subclass
				// instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onWebsocketPing callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;

		static global::System.Delegate GetOnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			// Same shape as the fragment callback: JNIEnv, this, WebSocket handle and Framedata
			// handle, void return.
			if (cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_));
			return cb_onWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Java-side entry for a ping frame; the frame reaches the managed member as IFramedata.
		/// </summary>
		static void n_OnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Runs the subclass override if one is present, otherwise the virtual member below,
			// which forwards to Java.
			__this.OnWebsocketPing (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketPing' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[global::Android.Runtime.Register("onWebsocketPing", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler")]
		public virtual unsafe void OnWebsocketPing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			// Signature: WebSocket and Framedata in, void out; it differs from the pong key only
			// in the method name.
			const string __id = "onWebsocketPing.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V";

			// Two slots, WebSocket then Framedata.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

			try {
				// Void Java call through _members with the packed arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the onWebsocketPong callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;

		static global::System.Delegate GetOnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler ()
		{
			// Same four-pointer Action shape as the ping callback.
			if (cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ == null)
				cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_));
			return cb_onWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Java-side entry for a pong frame, built the same way as the ping entry.
		/// </summary>
		static void n_OnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped socket and frame to the virtual member.
			__this.OnWebsocketPong (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/class[@name='WebSocketAdapter']/method[@name='onWebsocketPong' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[global::Android.Runtime.Register("onWebsocketPong", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler")]
		public virtual unsafe void OnWebsocketPong (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			// Signature: WebSocket and Framedata in, void out.
			const string __id = "onWebsocketPong.(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V";

			// Two slots in Java parameter order; nulls become Java nulls.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

			try {
				// Void Java call; on a subclass instance this reaches the Java adapter's
				// implementation non-virtually.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the getLocalSocketAddress callback delegate.
		/// </summary>
		static global::System.Delegate cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;

		static global::System.Delegate GetGetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			// Func with JNIEnv, this and the WebSocket handle in, and the InetSocketAddress handle
			// as the returned pointer.
			if (cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_GetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_));
			return cb_getLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Java-side entry for getLocalSocketAddress; there is no Java-calling counterpart in this
		/// class because the member is abstract.
		/// </summary>
		static global::System.IntPtr n_GetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the abstract member, so the concrete subclass's override supplies the address;
			// the result goes back to Java as a new local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetLocalSocketAddress (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='getLocalSocketAddress' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[global::Android.Runtime.Register ("getLocalSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public abstract global::Java.Net.InetSocketAddress GetLocalSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0);

		/// <summary>
		/// Cache for the getRemoteSocketAddress callback delegate.
		/// </summary>
		static global::System.Delegate cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;

		static global::System.Delegate GetGetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			// Same Func shape as the local-address connector: three pointers in, one object handle
			// out.
			if (cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_GetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_));
			return cb_getRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Java-side entry for getRemoteSocketAddress, the counterpart of the local-address entry.
		/// </summary>
		static global::System.IntPtr n_GetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The subclass's address object is handed back to Java as a new local reference for
			// the InetSocketAddress return value.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRemoteSocketAddress (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='getRemoteSocketAddress' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[global::Android.Runtime.Register ("getRemoteSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public abstract global::Java.Net.InetSocketAddress GetRemoteSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0);

		static global::System.Delegate cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;

		static global::System.Delegate GetOnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
		{
			// Two of the arguments are primitives: the int and the boolean arrive as int and bool
			// values rather than handles, so the delegate shape is IntPtr, IntPtr, IntPtr, int,
			// IntPtr, bool.
			if (cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == null)
				cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, int, global::System.IntPtr, bool> (n_OnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z));
			return cb_onWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Java-side entry for onWebsocketClose; only the WebSocket and String arguments need
		/// unwrapping.
		/// </summary>
		static void n_OnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2, bool p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Java String is copied into a managed string; DoNotTransfer leaves Java's
			// reference in place for the caller.
			var p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Traced with a Java call (ws, 7, "x", false): p0 wraps ws, p1 stays 7, p2 becomes the
			// managed "x", p3 stays false, and all four reach the abstract member that the
			// subclass implements.
			__this.OnWebsocketClose (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketClose' and count(parameter)=4 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("onWebsocketClose", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
		public abstract void OnWebsocketClose (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// Cache for the onWebsocketCloseInitiated callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_;

		static global::System.Delegate GetOnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Handler ()
		{
			// Like the close callback minus the trailing boolean: JNIEnv, this, WebSocket handle,
			// int, String handle.
			if (cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ == null)
				cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, int, global::System.IntPtr> (n_OnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_));
			return cb_onWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for onWebsocketCloseInitiated; the int passes straight through, and the
		/// String is copied into a managed string.
		/// </summary>
		static void n_OnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Copies the Java String with DoNotTransfer; a null Java string gives a null managed
			// string.
			var p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketCloseInitiated (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketCloseInitiated' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onWebsocketCloseInitiated", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Handler")]
		public abstract void OnWebsocketCloseInitiated (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2);

		/// <summary>
		/// Cache for the onWebsocketClosing callback delegate; its parameter list matches
		/// onWebsocketClose exactly.
		/// </summary>
		static global::System.Delegate cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;

		static global::System.Delegate GetOnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
		{
			// Same IntPtr, IntPtr, IntPtr, int, IntPtr, bool shape as the close connector, because
			// the JNI signatures are identical apart from the name.
			if (cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z == null)
				cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, int, global::System.IntPtr, bool> (n_OnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z));
			return cb_onWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Java-side entry for onWebsocketClosing, unwrapping the same four arguments as the close
		/// entry.
		/// </summary>
		static void n_OnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2, bool p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards to the abstract OnWebsocketClosing, which the concrete subclass must
			// provide.
			__this.OnWebsocketClosing (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketClosing' and count(parameter)=4 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("onWebsocketClosing", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
		public abstract void OnWebsocketClosing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// Cache for the onWebsocketError callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_;

		static global::System.Delegate GetOnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_Handler ()
		{
			// Four pointers, void return: JNIEnv, this, the WebSocket handle and the
			// java.lang.Exception handle.
			if (cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ == null)
				cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_));
			return cb_onWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Java-side entry for onWebsocketError.
		/// </summary>
		static void n_OnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The exception is wrapped as a Java.Lang.Exception object and handed to the member as
			// a value; nothing is thrown at this point.
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketError (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketError' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.lang.Exception']]"
		[global::Android.Runtime.Register ("onWebsocketError", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_Handler")]
		public abstract void OnWebsocketError (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1);

		/// <summary>
		/// Cache for the String overload of onWebsocketMessage.
		/// </summary>
		static global::System.Delegate cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_;

		static global::System.Delegate GetOnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_Handler ()
		{
			// Four pointers, void return; the text message arrives as a String handle.
			if (cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ == null)
				cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_));
			return cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for a text message.
		/// </summary>
		static void n_OnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Copies the Java String into a managed string before calling the abstract member; the
			// Java reference is left with the caller.
			var p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessage (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketMessage' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_Handler")]
		public abstract void OnWebsocketMessage (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, string p1);

		/// <summary>
		/// Cache for the ByteBuffer overload of onWebsocketMessage. Java has two onWebsocketMessage
		/// methods that differ only in the second parameter, so field and connector names carry the
		/// signature, and the managed member is called OnWebsocketMessageByteBuffer to keep the two
		/// overloads apart.
		/// </summary>
		static global::System.Delegate cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;

		/// <summary>
		/// This connector's name contains ByteBuffer while the cache field's name does not; the
		/// Register attribute on OnWebsocketMessageByteBuffer refers to this exact connector name.
		/// </summary>
		static global::System.Delegate GetOnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ == null)
				cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_));
			return cb_onWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java-side entry for a binary message, reached through the ByteBuffer overload's
		/// registration.
		/// </summary>
		static void n_OnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The buffer is wrapped as Java.Nio.ByteBuffer around the same Java object, borrowed
			// with DoNotTransfer; wrapping does not copy its bytes.
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketMessageByteBuffer (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketMessage' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "GetOnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler")]
		public abstract void OnWebsocketMessageByteBuffer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1);

		/// <summary>
		/// Cache for the onWebsocketOpen callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;

		static global::System.Delegate GetOnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler ()
		{
			// Four pointers, void return: JNIEnv, this, the WebSocket handle and the Handshakedata
			// handle.
			if (cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ == null)
				cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_));
			return cb_onWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_;
		}

		/// <summary>
		/// Java-side entry for onWebsocketOpen.
		/// </summary>
		static void n_OnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The handshake data is wrapped as the IHandshakedata interface, borrowed from the
			// Java frame; a null handle gives null.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnWebsocketOpen (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketOpen' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.Handshakedata']]"
		[global::Android.Runtime.Register ("onWebsocketOpen", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)V", "GetOnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler")]
		public abstract void OnWebsocketOpen (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1);

		/// <summary>
		/// Cache for the onWriteDemand callback delegate.
		/// </summary>
		static global::System.Delegate cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_;

		static global::System.Delegate GetOnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_Handler ()
		{
			// The smallest shape in the class: JNIEnv, this and a single WebSocket handle, with a
			// void return.
			if (cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ == null)
				cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr> (n_OnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_));
			return cb_onWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_;
		}

		/// <summary>
		/// Java-side entry for onWriteDemand, which carries only the socket.
		/// </summary>
		static void n_OnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Hands the wrapped WebSocket to the abstract OnWriteDemand, which every concrete
			// subclass has to implement.
			__this.OnWriteDemand (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWriteDemand' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[global::Android.Runtime.Register ("onWriteDemand", "(Lcom/mixpanel/android/java_websocket/WebSocket;)V", "GetOnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_Handler")]
		public abstract void OnWriteDemand (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0);

	}
}
