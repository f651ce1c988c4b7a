/*
 * Two C# wrappers for Java WebSocket server factory classes, one plain and one for SSL. Each
 * forwards its two createWebSocket overloads (one taking a single Draft, one taking a list of
 * Drafts) and wrapChannel through JNI to the Java implementation. Each wrapper also pairs every
 * virtual method with a static connector and callback, so a call made on the Java side can reach a
 * managed override. The SSL wrapper takes an SSLContext, and optionally an ExecutorService, when
 * constructed, and exposes the Java fields exec and sslcontext as protected properties. Every
 * constructor, field and method lookup goes through the class's static _members table, which is
 * keyed by the Java class name.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android
{
	namespace Java_websocket.Server
	{
		/// <java-name>
		/// com/mixpanel/android/java_websocket/server/DefaultSSLWebSocketServerFactory
		/// </java-name>
		[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/server/DefaultSSLWebSocketServerFactory", DoNotGenerateAcw=true)]
		public class DefaultSSLWebSocketServerFactory : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.WebSocketServer.IWebSocketServerFactory, global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory
		{

			/// <summary>
			/// Cached delegates, one per overridable Java method. Each is built lazily by its
			/// Get...Handler connector and then reused for later registrations.
			/// </summary>
			static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
			static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
			static Delegate cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
#pragma warning disable 0169
			/// <summary>
			/// Reads and writes the Java instance field exec of type ExecutorService directly,
			/// looked up by its name and JNI type signature.
			/// </summary>
			[Register ("exec")]
			protected global::Java.Util.Concurrent.IExecutorService Exec {
				get {
					// GetObjectValue returns a local reference, and TransferLocalRef hands it to
					// the wrapper so the wrapper releases it; a null field yields a null property
					// value.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (_members.InstanceFields.GetObjectValue ("exec.Ljava/util/concurrent/ExecutorService;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// ToLocalJniHandle makes a fresh local reference (zero for null), and the
					// finally block deletes it even if SetValue throws, so repeated sets don't
					// pile up local references.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("exec.Ljava/util/concurrent/ExecutorService;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Same field access pattern as Exec, but for the SSLContext held in the Java field
			/// sslcontext, which the constructors receive as p0.
			/// </summary>
			[Register ("sslcontext")]
			protected global::Javax.Net.Ssl.SSLContext Sslcontext {
				get {
					return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.SSLContext> (_members.InstanceFields.GetObjectValue ("sslcontext.Ljavax/net/ssl/SSLContext;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("sslcontext.Ljavax/net/ssl/SSLContext;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
#pragma warning restore 0169

			/// <summary>
			/// JNI handle of the Java class object, resolved through _members rather than looked up
			/// by name on each use.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType report the Java class and the managed type this
			/// wrapper is registered for; both come from _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an already existing Java object without calling a Java constructor; transfer
			/// states whether the wrapper takes ownership of javaReference.
			/// </summary>
			protected DefaultSSLWebSocketServerFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Creates a new Java factory bound to the given SSLContext; a null p0 reaches Java as
			/// a null reference.
			/// </summary>
			[Register (".ctor", "(Ljavax/net/ssl/SSLContext;)V", "")]
			public unsafe DefaultSSLWebSocketServerFactory (global::Javax.Net.Ssl.SSLContext p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java peer is already attached to this object, so no
				// second Java instance is created.
				if (Handle != IntPtr.Zero)
					return;

				// The argument array lives on the stack only for this call; each entry carries the
				// raw handle of a managed wrapper.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance receives GetType() so a managed subclass gets its own Java
				// type. SetHandle must run before FinishCreateInstance runs the Java constructor,
				// so that this object is already the registered peer if the constructor calls back
				// into managed code.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljavax/net/ssl/SSLContext;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljavax/net/ssl/SSLContext;)V", this, __args);
			}

			/// <summary>
			/// Same creation sequence as the one-argument constructor, with the ExecutorService p1
			/// passed as the second constructor argument.
			/// </summary>
			[Register (".ctor", "(Ljavax/net/ssl/SSLContext;Ljava/util/concurrent/ExecutorService;)V", "")]
			public unsafe DefaultSSLWebSocketServerFactory (global::Javax.Net.Ssl.SSLContext p0, global::Java.Util.Concurrent.IExecutorService p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljavax/net/ssl/SSLContext;Ljava/util/concurrent/ExecutorService;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljavax/net/ssl/SSLContext;Ljava/util/concurrent/ExecutorService;)V", this, __args);
			}

			/// <summary>
			/// Connector named in the Register attribute of the single-Draft CreateWebSocket. It
			/// wraps the callback once, caches it in the static field, and returns the same
			/// delegate on later calls.
			/// </summary>
			static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
			{
				if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
					cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_);
				return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
			}

			/// <summary>
			/// Entry point used when Java calls createWebSocket on an object whose managed type
			/// overrides it. The raw handles belong to the JNI call, so they are wrapped with
			/// DoNotTransfer and are not freed here.
			/// </summary>
			static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
				// Dispatches virtually, so a managed override runs. The result goes back to Java
				// as a new local reference, or zero for null.
				global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Calls the Java createWebSocket through JNI. The descriptor declares a WebSocketImpl
			/// return, which is surfaced here as IWebSocket.
			/// </summary>
			[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler")]
			public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Java.Net.Socket p2)
			{
				// JNI looks up the method by this name and descriptor, so the string must match
				// the Java method's signature exactly or the lookup fails.
				const string __id = "createWebSocket.(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument is passed as IntPtr.Zero, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Virtual invocation, so a Java subclass that overrides createWebSocket runs its
				// own version. The returned local reference is then owned and released by the
				// wrapper created below.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for the list overload. It caches its own delegate separately from the
			/// single-Draft overload, because the two Java methods differ in signature.
			/// </summary>
			static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
			{
				if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
					cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
				return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
			}

			static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Presents the incoming java.util.List as an IList of Draft wrappers without
				// taking ownership of the caller's reference.
				global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Same forwarding as the single-Draft overload, except that the drafts arrive as a
			/// managed IList and must first be turned into a Java list.
			/// </summary>
			[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler")]
			public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1, global::Java.Net.Socket p2)
			{
				const string __id = "createWebSocket.(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;";
				// Converts p1 into a local java.util.List reference before the call. It is created
				// outside the try block, so the finally block only deletes a reference that
				// actually exists.
				IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (native_p1);
					__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary list reference whether the call returns or throws. The
					// Java method has already received the list by then.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Connector for wrapChannel, following the same create-once, cache, return pattern as
			/// the other two connectors.
			/// </summary>
			static Delegate GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler ()
			{
				if (cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ == null)
					cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_);
				return cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
			}

			/// <summary>
			/// Callback for Java calls to wrapChannel. It wraps the SocketChannel and SelectionKey
			/// handles, calls the virtual WrapChannel, and returns a local reference to the
			/// resulting channel.
			/// </summary>
			static IntPtr n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultSSLWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.SocketChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SocketChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.SelectionKey p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SelectionKey> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.IByteChannel __ret = __this.WrapChannel (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Forwards to Java wrapChannel with the socket channel and its selection key, and
			/// returns whatever ByteChannel the Java code produces, wrapped as IByteChannel.
			/// </summary>
			[Register ("wrapChannel", "(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/ByteChannel;", "GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler")]
			public virtual unsafe global::Java.Nio.Channels.IByteChannel WrapChannel (global::Java.Nio.Channels.SocketChannel p0, global::Java.Nio.Channels.SelectionKey p1)
			{
				const string __id = "wrapChannel.(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/ByteChannel;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IByteChannel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Static peer table keyed by the Java class name. All field, constructor and method
			/// lookups in this class go through it, and it is initialized before any static member
			/// is used.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/server/DefaultSSLWebSocketServerFactory", typeof (DefaultSSLWebSocketServerFactory));
		}

		/// <java-name>
		/// com/mixpanel/android/java_websocket/server/DefaultWebSocketServerFactory
		/// </java-name>
		[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/server/DefaultWebSocketServerFactory", DoNotGenerateAcw=true)]
		public class DefaultWebSocketServerFactory : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.WebSocketServer.IWebSocketServerFactory, global::Com.Mixpanel.Android.Java_websocket.IWebSocketFactory
		{

			/// <summary>
			/// Lazily filled delegate caches for this class's three connectors. They are separate
			/// from the SSL class's fields of the same names.
			/// </summary>
			static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
			static Delegate cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
			static Delegate cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
			/// <summary>
			/// Java class handle for the plain factory, taken from this class's own _members.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Wraps an existing Java object reference. No Java constructor runs, and transfer
			/// decides who owns javaReference.
			/// </summary>
			protected DefaultWebSocketServerFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Creates a Java factory through its no-argument constructor. Unlike the SSL variant,
			/// it needs no SSLContext or executor.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe DefaultWebSocketServerFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// With no arguments, null is passed for the argument array. The handle is still
				// set between Start and Finish so the peer is registered before the Java
				// constructor body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Connector for the single-Draft createWebSocket of this class. Its delegate is cached
			/// in this class's static field, not the SSL class's.
			/// </summary>
			static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
			{
				if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
					cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_);
				return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_;
			}

			/// <summary>
			/// Turns the JNI handles into wrappers without taking ownership, calls the possibly
			/// overridden CreateWebSocket, and hands the result back as a new local reference.
			/// </summary>
			static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Forwards to the Java createWebSocket with the same descriptor as the SSL factory, so
			/// both classes resolve the same Java signature.
			/// </summary>
			[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler")]
			public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Java.Net.Socket p2)
			{
				const string __id = "createWebSocket.(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
			{
				if (cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
					cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
				return cb_createWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
			}

			/// <summary>
			/// List-overload callback. The incoming java.util.List is exposed as an IList of Draft
			/// for the managed override.
			/// </summary>
			static IntPtr n_CreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
				global::Com.Mixpanel.Android.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Builds a Java list from p1, invokes the Java method, and releases the temporary list
			/// reference in finally whether or not the call succeeds.
			/// </summary>
			[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler")]
			public virtual unsafe global::Com.Mixpanel.Android.Java_websocket.IWebSocket CreateWebSocket (global::Com.Mixpanel.Android.Java_websocket.WebSocketAdapter p0, global::System.Collections.Generic.IList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1, global::Java.Net.Socket p2)
			{
				const string __id = "createWebSocket.(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;";
				// The local list reference is needed only for the duration of the JNI call, which
				// is why it is deleted right after.
				IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (native_p1);
					__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Connector for wrapChannel on the plain factory; it builds and caches the delegate
			/// once.
			/// </summary>
			static Delegate GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler ()
			{
				if (cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ == null)
					cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_);
				return cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
			}

			/// <summary>
			/// Java-to-managed callback for wrapChannel. It passes the channel and key to the
			/// managed method and returns its result as a local reference.
			/// </summary>
			static IntPtr n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Com.Mixpanel.Android.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.SocketChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SocketChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.SelectionKey p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SelectionKey> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.IByteChannel __ret = __this.WrapChannel (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// The Register descriptor for this class declares a SocketChannel return, unlike the
			/// SSL factory's ByteChannel. The managed signature still returns IByteChannel.
			/// </summary>
			[Register ("wrapChannel", "(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/SocketChannel;", "GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler")]
			public virtual unsafe global::Java.Nio.Channels.IByteChannel WrapChannel (global::Java.Nio.Channels.SocketChannel p0, global::Java.Nio.Channels.SelectionKey p1)
			{
				// Method lookup uses this exact descriptor, so it must match the Java class's
				// wrapChannel signature for the call to resolve.
				const string __id = "wrapChannel.(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/SocketChannel;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IByteChannel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Peer table for the plain factory's Java class. Every JNI lookup in this class
			/// resolves through it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/java_websocket/server/DefaultWebSocketServerFactory", typeof (DefaultWebSocketServerFactory));
		}
	}
}
