/*
 * Exposes three Java websocket interfaces to managed code. IWebSocketFactory builds an IWebSocket
 * from an adapter and a socket, with either one Draft or a list of Drafts. IWebSocketListener
 * carries callbacks for the handshake, messages, fragments, ping and pong, closing, errors and
 * write demand, and each callback takes the IWebSocket it concerns as its first argument. The two
 * Java onWebsocketMessage overloads are told apart by their JNI signatures, and the ByteBuffer
 * overload has its own C# name and handler. IWrappedByteChannel extends the NIO byte channel with
 * blocking and read/write-demand flags plus ReadMore and WriteMore.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketFactory']"
	[Register ("com/mixpanel/android/java_websocket/WebSocketFactory", "", "Com.Mixpanel.Android.Java_websocket.IWebSocketFactoryInvoker")]
	public interface IWebSocketFactory : IJavaObject, Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketFactory']/method[@name='createWebSocket' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocketAdapter'] and parameter[2][@type='com.mixpanel.android.java_websocket.drafts.Draft'] and parameter[3][@type='java.net.Socket']]"
		[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocket;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Lcom_mixpanel_android_java_websocket_drafts_Draft_Ljava_net_Socket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketFactoryInvoker, mixpanel-android")]
		IWebSocket CreateWebSocket (WebSocketAdapter p0, Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, Java.Net.Socket p2) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketFactory']/method[@name='createWebSocket' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocketAdapter'] and parameter[2][@type='java.util.List&lt;com.mixpanel.android.java_websocket.drafts.Draft&gt;'] and parameter[3][@type='java.net.Socket']]"
		[Register ("createWebSocket", "(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocket;", "GetCreateWebSocket_Lcom_mixpanel_android_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketFactoryInvoker, mixpanel-android")]
		IWebSocket CreateWebSocket (WebSocketAdapter p0, IList<Com.Mixpanel.Android.Java_websocket.Drafts.Draft> p1, Java.Net.Socket p2) ;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']"
	[Register ("com/mixpanel/android/java_websocket/WebSocketListener", "", "Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker")]
	public interface IWebSocketListener : IJavaObject, Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='getFlashPolicy' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[Register ("getFlashPolicy", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/lang/String;", "GetGetFlashPolicy_Lcom_mixpanel_android_java_websocket_WebSocket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		string GetFlashPolicy (IWebSocket p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='getLocalSocketAddress' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[Register ("getLocalSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		Java.Net.InetSocketAddress GetLocalSocketAddress (IWebSocket p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='getRemoteSocketAddress' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[Register ("getRemoteSocketAddress", "(Lcom/mixpanel/android/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddress_Lcom_mixpanel_android_java_websocket_WebSocket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		Java.Net.InetSocketAddress GetRemoteSocketAddress (IWebSocket p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketClose' and count(parameter)=4 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register ("onWebsocketClose", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClose_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketClose (IWebSocket p0, int p1, string p2, bool p3) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketCloseInitiated' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onWebsocketCloseInitiated", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnWebsocketCloseInitiated_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketCloseInitiated (IWebSocket p0, int p1, string p2) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketClosing' and count(parameter)=4 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register ("onWebsocketClosing", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClosing_Lcom_mixpanel_android_java_websocket_WebSocket_ILjava_lang_String_ZHandler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketClosing (IWebSocket p0, int p1, string p2, bool p3) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketError' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.lang.Exception']]"
		[Register ("onWebsocketError", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnWebsocketError_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_Exception_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketError (IWebSocket p0, Java.Lang.Exception p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketHandshakeReceivedAsClient' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake'] and parameter[3][@type='com.mixpanel.android.java_websocket.handshake.ServerHandshake']]"
		[Register ("onWebsocketHandshakeReceivedAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;Lcom/mixpanel/android/java_websocket/handshake/ServerHandshake;)V", "GetOnWebsocketHandshakeReceivedAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Lcom_mixpanel_android_java_websocket_handshake_ServerHandshake_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketHandshakeReceivedAsClient (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1, Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshake p2) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketHandshakeReceivedAsServer' and count(parameter)=3 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.drafts.Draft'] and parameter[3][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake']]"
		[Register ("onWebsocketHandshakeReceivedAsServer", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/drafts/Draft;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)Lcom/mixpanel/android/java_websocket/handshake/ServerHandshakeBuilder;", "GetOnWebsocketHandshakeReceivedAsServer_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_drafts_Draft_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		Com.Mixpanel.Android.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Drafts.Draft p1, Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p2) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketHandshakeSentAsClient' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.ClientHandshake']]"
		[Register ("onWebsocketHandshakeSentAsClient", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/ClientHandshake;)V", "GetOnWebsocketHandshakeSentAsClient_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_ClientHandshake_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketHandshakeSentAsClient (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Handshake.IClientHandshake p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketMessage' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.lang.String']]"
		[Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnWebsocketMessage_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketMessage (IWebSocket p0, string p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketMessage' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[Register ("onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "GetOnWebsocketMessageByteBuffer_Lcom_mixpanel_android_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketMessageByteBuffer (IWebSocket p0, Java.Nio.ByteBuffer p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketMessageFragment' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[Register ("onWebsocketMessageFragment", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketMessageFragment_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketMessageFragment (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketOpen' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.handshake.Handshakedata']]"
		[Register ("onWebsocketOpen", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/handshake/Handshakedata;)V", "GetOnWebsocketOpen_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_handshake_Handshakedata_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketOpen (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketPing' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[Register ("onWebsocketPing", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketPing_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketPing (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWebsocketPong' and count(parameter)=2 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket'] and parameter[2][@type='com.mixpanel.android.java_websocket.framing.Framedata']]"
		[Register ("onWebsocketPong", "(Lcom/mixpanel/android/java_websocket/WebSocket;Lcom/mixpanel/android/java_websocket/framing/Framedata;)V", "GetOnWebsocketPong_Lcom_mixpanel_android_java_websocket_WebSocket_Lcom_mixpanel_android_java_websocket_framing_Framedata_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWebsocketPong (IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Framing.IFramedata p1) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WebSocketListener']/method[@name='onWriteDemand' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.java_websocket.WebSocket']]"
		[Register ("onWriteDemand", "(Lcom/mixpanel/android/java_websocket/WebSocket;)V", "GetOnWriteDemand_Lcom_mixpanel_android_java_websocket_WebSocket_Handler:Com.Mixpanel.Android.Java_websocket.IWebSocketListenerInvoker, mixpanel-android")]
		void OnWriteDemand (IWebSocket p0) ;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']"
	[Register ("com/mixpanel/android/java_websocket/WrappedByteChannel", "", "Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker")]
	public interface IWrappedByteChannel : Java.Nio.Channels.IByteChannel {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='isBlocking' and count(parameter)=0]"
		bool IsBlocking {
			// A Java boolean getter named isBlocking with signature ()Z, bound as a get-only
			// property. Because IWrappedByteChannel extends IByteChannel, an implementation must
			// also supply the inherited read, write, open and close members.
			[Register ("isBlocking", "()Z", "GetIsBlockingHandler:Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker, mixpanel-android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='isNeedRead' and count(parameter)=0]"
		bool IsNeedRead {
			// isNeedRead is another no-argument boolean getter. The attribute's handler name
			// points at IWrappedByteChannelInvoker, the type Java calls go through when a managed
			// class implements this channel.
			[Register ("isNeedRead", "()Z", "GetIsNeedReadHandler:Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker, mixpanel-android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='isNeedWrite' and count(parameter)=0]"
		bool IsNeedWrite {
			// isNeedWrite follows the same ()Z pattern. The methods that follow differ: readMore
			// takes a ByteBuffer and returns an int, per (Ljava/nio/ByteBuffer;)I, and writeMore
			// takes nothing and returns void, per ()V.
			[Register ("isNeedWrite", "()Z", "GetIsNeedWriteHandler:Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker, mixpanel-android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='readMore' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readMore", "(Ljava/nio/ByteBuffer;)I", "GetReadMore_Ljava_nio_ByteBuffer_Handler:Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker, mixpanel-android")]
		int ReadMore (Java.Nio.ByteBuffer p0) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='writeMore' and count(parameter)=0]"
		[Register ("writeMore", "()V", "GetWriteMoreHandler:Com.Mixpanel.Android.Java_websocket.IWrappedByteChannelInvoker, mixpanel-android")]
		void WriteMore () ;
	}
}
