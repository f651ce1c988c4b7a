/*
 * Delegate types whose signatures match the four IWebSocketListener callbacks that return a value;
 * the remaining listener callbacks return void.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Mixpanel.Android.Java_websocket
{
	public delegate string WebSocketGetFlashPolicyHandler (IWebSocket p0);
	public delegate Java.Net.InetSocketAddress WebSocketGetLocalSocketAddressHandler (IWebSocket p0);
	public delegate Java.Net.InetSocketAddress WebSocketGetRemoteSocketAddressHandler (IWebSocket p0);
	public delegate Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder WebSocketOnWebsocketHandshakeReceivedAsServerHandler (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2);
}
