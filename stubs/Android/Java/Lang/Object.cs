// Stand-in of Mono.Android's Java.Lang.Object: a managed peer with a unique fake JNI handle in the stand-in Java VM.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		/// <summary>Creates the Java object of this type's Java class and registers this peer for its handle.</summary>
		public Object () { Handle = JavaVM.AllocPeer (this); }

		/// <summary>Wraps an existing handle; Zero leaves the peer without one (bindings then create it with SetHandle).</summary>
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		public Class Class => new Class (GetType ());

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0)
				JavaVM.RegisterPeer (value, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			JavaVM.GetObject<T> (handle, transfer);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			JavaVM.GetObject<T> (handle, transfer);

		public void Dispose ()
		{
			Dispose (true);
			if (Handle != IntPtr.Zero)
				JavaVM.UnregisterPeer (Handle, this);
			Handle = IntPtr.Zero;
		}

		protected virtual void Dispose (bool disposing) {}

		/// <summary>Java's Object.toString: class name and identity.</summary>
		public override string ToString () => (JavaVM.GetClassName (Handle) ?? JavaVM.ClassNameOf (GetType ())).Replace ('/', '.') + "@" + Handle.ToInt64 ().ToString ("x");

		public static implicit operator Object (int value) => new Integer (value);

		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static explicit operator int (Object value) => ((Integer) value).IntValue ();
	}
}

namespace Android.Runtime {
	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		DoNotRegister = 16,
	}
}
