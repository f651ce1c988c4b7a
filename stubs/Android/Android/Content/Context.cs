// Stand-in of Mono.Android's Android.Content.Context, Intent and BroadcastReceiver (no Android here).
using System;
using Android.Runtime;

namespace Android.Content {
	public abstract partial class Context : Java.Lang.Object {
		protected Context () {}
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public partial class Intent : Java.Lang.Object {
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public abstract void OnReceive (Context context, Intent intent);
	}
}
