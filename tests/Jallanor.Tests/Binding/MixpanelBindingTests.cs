/*
 * Checks the C# bindings over the Mixpanel Android library and its bundled web socket classes
 * against the recorded JavaVM. Calls made from C# must appear in JavaVM.Calls with the right JNI
 * class, member signature and arguments. Calls invoked from the Java side must reach C# overrides
 * and event handlers. CallOn picks the one recorded call on an object's handle, and
 * RecordingAdapter logs each callback as text together with the socket it got.
 */
using Android.Runtime;
using Com.Mixpanel.Android.Java_websocket;
using Com.Mixpanel.Android.Java_websocket.Drafts;
using Com.Mixpanel.Android.Java_websocket.Server;
using Com.Mixpanel.Android.Mpmetrics;
using Java.Interop;
using Org.Json;
using Xunit;

namespace Jallanor.Tests.Binding
{
    public class MixpanelBindingTests
    {
        /// <summary>
        /// JNI class name used both to create socket objects and to check the class of a returned
        /// object.
        /// </summary>
        const string WebSocketImpl = "com/mixpanel/android/java_websocket/WebSocketImpl";

        [Fact]
        public void BoundFactoriesSendTheirCallsToTheJavaVm()
        {
            // Wraps handles created by JavaVM as bound objects, with DoNotTransfer leaving
            // ownership of the handle unchanged.
            var sslContext = Java.Lang.Object.GetObject<Javax.Net.Ssl.SSLContext>(JavaVM.NewObject("javax/net/ssl/SSLContext"), JniHandleOwnership.DoNotTransfer);
            var socket = Java.Lang.Object.GetObject<Java.Net.Socket>(JavaVM.NewObject("java/net/Socket"), JniHandleOwnership.DoNotTransfer);
            var sslFactory = new DefaultSSLWebSocketServerFactory(sslContext);
            var factory = new DefaultWebSocketServerFactory();
            var adapter = new RecordingAdapter();

            // The null Draft must arrive as a null argument, checked in the recorded arguments
            // below.
            IWebSocket webSocket = factory.CreateWebSocket(adapter, (Draft)null, socket);

            // The constructor is recorded as <init> with its JNI signature, on the new object's
            // handle.
            var created = CallOn(sslFactory, "<init>.(Ljavax/net/ssl/SSLContext;)V");
            Assert.Equal("com/mixpanel/android/java_websocket/server/DefaultSSLWebSocketServerFactory", created.JavaClass);
            Assert.Same(sslContext, created.Arguments[0]);
            var call = CallOn(factory, "createWebSocket.(Lcom/mixpanel/android/java_websocket/WebSocketAdapter;Lcom/mixpanel/android/java_websocket/drafts/Draft;Ljava/net/Socket;)Lcom/mixpanel/android/java_websocket/WebSocketImpl;");
            Assert.Equal(new object[] { adapter, null, socket }, call.Arguments);
            // The returned interface wraps a handle whose Java class is WebSocketImpl, the
            // declared return type.
            Assert.Equal(WebSocketImpl, JavaVM.GetClassName(webSocket.Handle));
        }

        [Fact]
        public void WebSocketAdapterSubclassReceivesCallsFromJava()
        {
            var adapter = new RecordingAdapter();
            var webSocket = JavaVM.NewObject(WebSocketImpl);

            // Invokes the methods by name and JNI signature, as Java code would. The int, string
            // and boolean arrive in the C# override's parameters.
            JavaVM.Invoke(adapter, "onWebsocketClose", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;Z)V", webSocket, 1000, "bye", true);
            JavaVM.Invoke(adapter, "onWebsocketMessage", "(Lcom/mixpanel/android/java_websocket/WebSocket;Ljava/lang/String;)V", webSocket, "hello");

            // The capital True comes from C# formatting the bool in the interpolated string.
            Assert.Equal(new[] { "close 1000 bye True", "message hello" }, adapter.Received);
            Assert.Equal(webSocket, adapter.LastSocket.Handle);
        }

        [Fact]
        public void ListenerImplementorRaisesItsEventsForCallsFromJava()
        {
            var sender = new object();
            // The implementor raises its events with the sender given to its constructor.
            var listener = new IWebSocketListenerImplementor(sender);
            object raisedBy = null;
            WebsocketCloseInitiatedEventArgs raised = null;
            listener.OnWebsocketCloseInitiatedHandler += (s, e) => { raisedBy = s; raised = e; };
            var webSocket = JavaVM.NewObject(WebSocketImpl);

            JavaVM.Invoke(listener, "onWebsocketCloseInitiated", "(Lcom/mixpanel/android/java_websocket/WebSocket;ILjava/lang/String;)V", webSocket, 1001, "going away");

            Assert.Same(sender, raisedBy);
            // P0 to P2 carry the socket, code and reason in the order of the Java parameters.
            Assert.Equal(webSocket, raised.P0.Handle);
            Assert.Equal(1001, raised.P1);
            Assert.Equal("going away", raised.P2);
        }

        [Fact]
        public void MixpanelTrackAndPushRegistrationReachTheJavaVm()
        {
            // BindingTestContext is an empty Context subclass used only as the first argument.
            var mixpanel = MixpanelAPI.GetInstance(new BindingTestContext(), "binding-test-token");
            var properties = new JSONObject();
            properties.Put("Game", "LAR vs. SF / Sep 10");
            properties.Put("Team A Score", 24);

            mixpanel.Track("Opened Game", properties);
            mixpanel.People.SetPushRegistrationId("registration-42");

            // Assert.Single requires exactly one static call carrying this token, and that call
            // must be getInstance.
            var getInstance = Assert.Single(JavaVM.Calls, c => c.Kind == "static" && c.Arguments.Contains("binding-test-token"));
            Assert.Equal("getInstance.(Landroid/content/Context;Ljava/lang/String;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", getInstance.Member);
            var track = CallOn(mixpanel, "track.(Ljava/lang/String;Lorg/json/JSONObject;)V");
            Assert.Equal("Opened Game", track.Arguments[0]);
            Assert.Equal("{\"Game\":\"LAR vs. SF / Sep 10\",\"Team A Score\":24}", track.Arguments[1].ToString());
            var push = Assert.Single(JavaVM.Calls, c => c.Member == "setPushRegistrationId.(Ljava/lang/String;)V" && (string)c.Arguments[0] == "registration-42");
            // People calls are recorded on the nested MixpanelAPI$People class, not on
            // MixpanelAPI.
            Assert.Equal("com/mixpanel/android/mpmetrics/MixpanelAPI$People", push.JavaClass);
        }

        [Fact]
        public void WrappingAJavaObjectOfAnotherClassAsListenerFails()
        {
            var notAListener = new JSONObject();

            // GetObject on the invoker rejects a handle of another Java class, with an
            // InvalidCastException naming that class.
            var e = Assert.Throws<InvalidCastException>(() => IWebSocketListenerInvoker.GetObject(notAListener.Handle, JniHandleOwnership.DoNotTransfer));

            Assert.Contains("'org.json.JSONObject'", e.Message);
        }

        /// <summary>
        /// Fails unless exactly one call with this member was recorded on the target's handle.
        /// </summary>
        static JavaCall CallOn(IJavaObject target, string member) =>
            Assert.Single(JavaVM.Calls, c => c.Target == target.Handle && c.Member == member);

        class BindingTestContext : global::Android.Content.Context
        {
        }

        class RecordingAdapter : WebSocketAdapter
        {
            public List<string> Received { get; } = new List<string>();
            public IWebSocket LastSocket { get; private set; }

            public override Java.Net.InetSocketAddress GetLocalSocketAddress(IWebSocket p0) => null;
            public override Java.Net.InetSocketAddress GetRemoteSocketAddress(IWebSocket p0) => null;
            public override void OnWebsocketClose(IWebSocket p0, int p1, string p2, bool p3) => Receive(p0, $"close {p1} {p2} {p3}");
            public override void OnWebsocketCloseInitiated(IWebSocket p0, int p1, string p2) => Receive(p0, $"close initiated {p1} {p2}");
            public override void OnWebsocketClosing(IWebSocket p0, int p1, string p2, bool p3) => Receive(p0, $"closing {p1} {p2} {p3}");
            public override void OnWebsocketError(IWebSocket p0, Java.Lang.Exception p1) => Receive(p0, "error");
            public override void OnWebsocketMessage(IWebSocket p0, string p1) => Receive(p0, $"message {p1}");
            public override void OnWebsocketMessageByteBuffer(IWebSocket p0, Java.Nio.ByteBuffer p1) => Receive(p0, "bytes");
            public override void OnWebsocketOpen(IWebSocket p0, Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedata p1) => Receive(p0, "open");
            public override void OnWriteDemand(IWebSocket p0) => Receive(p0, "write demand");

            /// <summary>
            /// Sets the socket and appends the text together, so LastSocket belongs to the last
            /// entry in Received.
            /// </summary>
            void Receive(IWebSocket socket, string what)
            {
                LastSocket = socket;
                Received.Add(what);
            }
        }
    }
}
