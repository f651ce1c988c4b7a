// Stand-in of Mono.Android's Android.Runtime attributes, environment hooks and native-wrapper helpers (no Android here).
using System;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute {
	}

	public class RaiseThrowableEventArgs : EventArgs {
		public RaiseThrowableEventArgs (Exception e) { Exception = e; }

		public Exception Exception { get; }
		public bool Handled { get; set; }
	}

	public static class AndroidEnvironment {
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		/// <summary>
		/// What the runtime does with a managed exception that would cross into Java: offers it to the
		/// UnhandledExceptionRaiser handlers and tells whether one of them handled it.
		/// </summary>
		internal static bool RaiseUnhandled (Exception e)
		{
			var handlers = UnhandledExceptionRaiser;
			if (handlers == null)
				return false;
			var args = new RaiseThrowableEventArgs (e);
			handlers (null, args);
			return args.Handled;
		}
	}

	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException (nameof (dlg));
			return dlg;
		}
	}

	public static class ResourceIdManager {
		/// <summary>Resource ids are final in this one-assembly app, so there is nothing to renumber.</summary>
		public static void UpdateIdValues ()
		{
		}
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}
}
