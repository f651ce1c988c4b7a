// Stand-in of Mono.Android's java.net, java.nio(.channels), java.util(.concurrent) and javax.net.ssl types that the
// binding passes around as Java objects (no Java VM here).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Net {
	[Register ("java/net/SocketAddress", DoNotGenerateAcw = true)]
	public abstract partial class SocketAddress : Java.Lang.Object {
		protected SocketAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/net/InetSocketAddress", DoNotGenerateAcw = true)]
	public partial class InetSocketAddress : SocketAddress {
		protected InetSocketAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/net/Socket", DoNotGenerateAcw = true)]
	public partial class Socket : Java.Lang.Object {
		protected Socket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Java.Nio {
	[Register ("java/nio/Buffer", DoNotGenerateAcw = true)]
	public abstract partial class Buffer : Java.Lang.Object {
		protected Buffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract partial class ByteBuffer : Buffer {
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Java.Nio.Channels {
	[Register ("java/nio/channels/Channel")]
	public partial interface IChannel : IJavaObject, IJavaPeerable {
	}

	[Register ("java/nio/channels/ByteChannel")]
	public partial interface IByteChannel : IChannel {
	}

	[Register ("java/nio/channels/SelectionKey", DoNotGenerateAcw = true)]
	public abstract partial class SelectionKey : Java.Lang.Object {
		protected SelectionKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/nio/channels/SocketChannel", DoNotGenerateAcw = true)]
	public abstract partial class SocketChannel : Java.Lang.Object, IByteChannel {
		protected SocketChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Java.Util {
	[Register ("java/util/Iterator")]
	public partial interface IIterator : IJavaObject, IJavaPeerable {
	}
}

namespace Java.Util.Concurrent {
	[Register ("java/util/concurrent/Executor")]
	public partial interface IExecutor : IJavaObject, IJavaPeerable {
	}

	[Register ("java/util/concurrent/ExecutorService")]
	public partial interface IExecutorService : IExecutor {
	}
}

namespace Javax.Net.Ssl {
	[Register ("javax/net/ssl/SSLContext", DoNotGenerateAcw = true)]
	public partial class SSLContext : Java.Lang.Object {
		protected SSLContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
