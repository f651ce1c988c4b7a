/*
 * Adapts managed delegates to the Java websocket listener interface. The constructor creates a
 * matching Java object, and each interface method called on it forwards to the delegate field set
 * for it. Notification methods raise an EventHandler with the sender given at construction and a
 * new EventArgs that holds the call's arguments. Methods that return a value call their own
 * delegate type and return null when none is set. __IsEmpty reports whether no delegate at all is
 * attached.
 */
using System;
using Android.Runtime;

using Java.Interop;
using Java.Lang;

namespace Com.Mixpanel.Android.Java_websocket {
	/// <summary>
	/// DoNotGenerateAcw is not set, so a Java class with this name is produced; it is the object
	/// Java holds and calls into.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("mono/com/mixpanel/android/java_websocket/WebSocketListenerImplementor")]
	internal sealed class IWebSocketListenerImplementor : global::Java.Lang.Object, global::Com.Mixpanel.Android.Java_websocket.IWebSocketListener {
		/// <summary>
		/// Passed as sender to every event raised here; it is whatever the creator supplied, not
		/// this listener.
		/// </summary>
		object sender;

		/// <summary>
		/// Construction is split: StartCreateInstance creates the Java object and returns a local
		/// reference that the base takes over, then FinishCreateInstance runs the no-argument Java
		/// constructor once the managed peer is tied to the handle.
		/// </summary>
		public IWebSocketListenerImplementor (object sender)
		: base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mixpanel/android/java_websocket/WebSocketListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			// sender is set only after the Java constructor has run, so an event raised during
			// construction would carry a null sender.
			this.sender = sender;
		}

		/// <summary>
		/// The handlers are public fields, not events, so callers can replace or combine them
		/// directly; a null field makes the matching call a no-op.
		/// </summary>
		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketCloseEventArgs> OnWebsocketCloseHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketCloseInitiatedEventArgs> OnWebsocketCloseInitiatedHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketClosingEventArgs> OnWebsocketClosingHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketErrorEventArgs> OnWebsocketErrorHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketHandshakeReceivedAsClientEventArgs> OnWebsocketHandshakeReceivedAsClientHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketHandshakeSentAsClientEventArgs> OnWebsocketHandshakeSentAsClientHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageEventArgs> OnWebsocketMessageHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageByteBufferEventArgs> OnWebsocketMessageByteBufferHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageFragmentEventArgs> OnWebsocketMessageFragmentHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketOpenEventArgs> OnWebsocketOpenHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketPingEventArgs> OnWebsocketPingHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WebsocketPongEventArgs> OnWebsocketPongHandler;

		public global::System.EventHandler<global::Com.Mixpanel.Android.Java_websocket.WriteDemandEventArgs> OnWriteDemandHandler;

		/// <summary>
		/// Calls that must return a value use their own delegate types instead of EventHandler. If
		/// several delegates are combined, only the last one's return value comes back.
		/// </summary>
		public global::Com.Mixpanel.Android.Java_websocket.WebSocketGetFlashPolicyHandler GetFlashPolicyHandler;
		public string GetFlashPolicy (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			// Copying the field into a local before the null test means a concurrent reset to null
			// cannot cause a NullReferenceException between the test and the call.
			var __h = GetFlashPolicyHandler;
			// With no handler attached, null is returned to the Java caller.
			return __h != null ? __h (p0) : default (string);
		}

		public global::Com.Mixpanel.Android.Java_websocket.WebSocketGetLocalSocketAddressHandler GetLocalSocketAddressHandler;
		public global::Java.Net.InetSocketAddress GetLocalSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			var __h = GetLocalSocketAddressHandler;
			return __h != null ? __h (p0) : default (global::Java.Net.InetSocketAddress);
		}

		public global::Com.Mixpanel.Android.Java_websocket.WebSocketGetRemoteSocketAddressHandler GetRemoteSocketAddressHandler;
		public global::Java.Net.InetSocketAddress GetRemoteSocketAddress (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			var __h = GetRemoteSocketAddressHandler;
			return __h != null ? __h (p0) : default (global::Java.Net.InetSocketAddress);
		}

		/// <summary>
		/// A new WebsocketCloseEventArgs is built only when a handler is attached; p0 to p3 pass
		/// through unchanged into P0 to P3.
		/// </summary>
		public void OnWebsocketClose (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			var handler = OnWebsocketCloseHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketCloseEventArgs (p0, p1, p2, p3));
		}

		public void OnWebsocketCloseInitiated (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2)
		{
			var handler = OnWebsocketCloseInitiatedHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketCloseInitiatedEventArgs (p0, p1, p2));
		}

		public void OnWebsocketClosing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			var handler = OnWebsocketClosingHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketClosingEventArgs (p0, p1, p2, p3));
		}

		/// <summary>
		/// p1 is a Java exception handed to the handler as a value; nothing is thrown here.
		/// </summary>
		public void OnWebsocketError (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1)
		{
			var handler = OnWebsocketErrorHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketErrorEventArgs (p0, p1));
		}

		public void OnWebsocketHandshakeReceivedAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p2)
		{
			var handler = OnWebsocketHandshakeReceivedAsClientHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketHandshakeReceivedAsClientEventArgs (p0, p1, p2));
		}

		/// <summary>
		/// The server-side handshake call returns an IServerHandshakeBuilder, so it has its own
		/// delegate type; when unset, the method returns null.
		/// </summary>
		public global::Com.Mixpanel.Android.Java_websocket.WebSocketOnWebsocketHandshakeReceivedAsServerHandler OnWebsocketHandshakeReceivedAsServerHandler;
		public global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2)
		{
			var __h = OnWebsocketHandshakeReceivedAsServerHandler;
			return __h != null ? __h (p0, p1, p2) : default (global::Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder);
		}

		public void OnWebsocketHandshakeSentAsClient (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1)
		{
			var handler = OnWebsocketHandshakeSentAsClientHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketHandshakeSentAsClientEventArgs (p0, p1));
		}

		public void OnWebsocketMessage (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, string p1)
		{
			var handler = OnWebsocketMessageHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageEventArgs (p0, p1));
		}

		/// <summary>
		/// The ByteBuffer is stored in the EventArgs as given. Relative reads advance its position,
		/// so when handlers are combined, each later one sees the position the earlier one left.
		/// </summary>
		public void OnWebsocketMessageByteBuffer (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1)
		{
			var handler = OnWebsocketMessageByteBufferHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageByteBufferEventArgs (p0, p1));
		}

		public void OnWebsocketMessageFragment (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			var handler = OnWebsocketMessageFragmentHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketMessageFragmentEventArgs (p0, p1));
		}

		public void OnWebsocketOpen (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1)
		{
			var handler = OnWebsocketOpenHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketOpenEventArgs (p0, p1));
		}

		public void OnWebsocketPing (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			var handler = OnWebsocketPingHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketPingEventArgs (p0, p1));
		}

		public void OnWebsocketPong (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0, global::Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1)
		{
			var handler = OnWebsocketPongHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WebsocketPongEventArgs (p0, p1));
		}

		public void OnWriteDemand (global::Com.Mixpanel.Android.Java_websocket.IWebSocket p0)
		{
			var handler = OnWriteDemandHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Mixpanel.Android.Java_websocket.WriteDemandEventArgs (p0));
		}

		/// <summary>
		/// True only when all seventeen delegate fields are null: the three getters, the server
		/// handshake delegate and the thirteen event handlers. Any one handler still attached makes
		/// it false, and value must not be null.
		/// </summary>
		internal static bool __IsEmpty (global::Com.Mixpanel.Android.Java_websocket.IWebSocketListenerImplementor value)
		{
			return value.GetFlashPolicyHandler == null && value.GetLocalSocketAddressHandler == null && value.GetRemoteSocketAddressHandler == null && value.OnWebsocketCloseHandler == null && value.OnWebsocketCloseInitiatedHandler == null && value.OnWebsocketClosingHandler == null && value.OnWebsocketErrorHandler == null && value.OnWebsocketHandshakeReceivedAsClientHandler == null && value.OnWebsocketHandshakeReceivedAsServerHandler == null && value.OnWebsocketHandshakeSentAsClientHandler == null && value.OnWebsocketMessageHandler == null && value.OnWebsocketMessageByteBufferHandler == null && value.OnWebsocketMessageFragmentHandler == null && value.OnWebsocketOpenHandler == null && value.OnWebsocketPingHandler == null && value.OnWebsocketPongHandler == null && value.OnWriteDemandHandler == null;
		}
	}
}
