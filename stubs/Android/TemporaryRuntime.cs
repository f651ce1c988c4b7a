// TEMPORARY: replaced by the runtime branch at merge
// Stand-in of the few Java runtime types the Android stand-in compiles against before the merge (no Android on this machine).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {
	public partial class Object {
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static explicit operator int (Object value) => ((Integer) value).IntValue ();
		public static explicit operator string (Object value) => value?.ToString ();
	}

	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		public Throwable () {}
		public Throwable (string message) : base (message) {}
		public Throwable (IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
		public IntPtr Handle { get; }
		public void Dispose () {}
	}

	public partial class Exception : Throwable {
		public Exception () {}
		public Exception (string message) : base (message) {}
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public abstract partial class Enum : Object {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public partial interface ICharSequence : IJavaObject, IJavaPeerable {
		int Length ();
	}

	public sealed partial class String : Object, ICharSequence {
		readonly string _value;
		public String (string value) { _value = value ?? throw new ArgumentNullException (nameof (value)); }
		public int Length () => _value.Length;
		public override string ToString () => _value;
	}

	public sealed partial class Integer : Object {
		readonly int _value;
		public Integer (int value) { _value = value; }
		public int IntValue () => _value;
		public override string ToString () => _value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}
}

namespace Java.Interop {
	public static class JavaVM {
		static long _next = 0x10000;
		public static IntPtr NewObject (string jniClassName) => new IntPtr (System.Threading.Interlocked.Increment (ref _next));
	}
}

namespace Java.IO {
	public partial class File : Java.Lang.Object {
		public File (string pathname) { Path = pathname ?? throw new ArgumentNullException (nameof (pathname)); }
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public override string ToString () => Path;
	}
}

namespace Android.Runtime {
	public class RaiseThrowableEventArgs : EventArgs {
		public RaiseThrowableEventArgs (System.Exception e) { Exception = e; }
		public System.Exception Exception { get; }
		public bool Handled { get; set; }
	}

	public static class AndroidEnvironment {
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		internal static bool RaiseUnhandled (System.Exception e)
		{
			var handlers = UnhandledExceptionRaiser;
			if (handlers == null)
				return false;
			var args = new RaiseThrowableEventArgs (e);
			handlers (null, args);
			return args.Handled;
		}
	}
}

namespace PerpetualEngine.Storage {
	public abstract class SimpleStorage {
		internal static void Reset () {}
	}
}
