// Stand-in of Mono.Android's Java.Lang.Object: a managed peer with a unique fake JNI handle (no Java VM here).
using System;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable {
		static long _nextHandle = 0x10000;

		public Object () { Handle = NewHandle (); }

		public Object (IntPtr handle, JniHandleOwnership transfer) { Handle = handle == IntPtr.Zero ? NewHandle () : handle; }

		internal static IntPtr NewHandle () => new IntPtr (Interlocked.Increment (ref _nextHandle));

		public IntPtr Handle { get; private set; }

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { Handle = value == IntPtr.Zero ? NewHandle () : value; }

		public void Dispose () { Dispose (true); }

		protected virtual void Dispose (bool disposing) {}
	}
}

namespace Android.Runtime {
	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}
}

namespace Java.Interop {
	public partial interface IJavaPeerable {
	}
}
