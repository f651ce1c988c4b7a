// Stand-in of Mono.Android's Android.Runtime.JNIEnv and JValue over the recording Java VM (no Java VM here).
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime {

	/// <summary>
	/// Only boolean, int and reference values can be built here; the Mono.Android struct also has
	/// constructors for long, float, double and the other Java primitives.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static class JNIEnv {
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) =>
			JavaVM.Alloc (jniClassName, null, false);

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				JavaVM.Record ("new", JavaVM.GetClassName (instance), "<init>." + jniCtorSignature, instance, (byte*) p, sizeof (JValue));
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => JavaVM.ClassRef (JavaVM.GetClassName (jobject) ?? "java/lang/Object");

		public static string GetClassNameFromInstance (IntPtr jobject) => (JavaVM.GetClassName (jobject) ?? "java/lang/Object").Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => JavaVM.IsInstanceOf (obj, clazz);

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaVM.MethodId (kls, name, signature);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, parms);

		/// <summary>
		/// No Java code runs; the result is whatever JavaVM.DefaultObject gives for the method's
		/// signature string, after the call is recorded.
		/// </summary>
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVM.DefaultObject (Call (jobject, jmethod, parms));

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => JavaVM.DefaultObject (Call (jobject, jmethod, null));

		static unsafe string Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			var m = JavaVM.Method (jmethod);
			JavaVM.Record ("call", m.cls, m.name + "." + m.sig, jobject, (byte*) parms, sizeof (JValue));
			return m.sig;
		}

		/// <summary>
		/// Hands back the same handle, and the deletes below do nothing, where real JNI creates and
		/// frees a separate reference.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;

		public static void DeleteGlobalRef (IntPtr handle) {}

		public static void DeleteLocalRef (IntPtr handle) {}

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : JavaVM.Alloc ("java/lang/String", null, false, text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer) => value == IntPtr.Zero ? null : JavaVM.TextOf (value) ?? JavaVM.PeerOf (value)?.ToString ();

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			if (!(JavaVM.PeerOf (array_ptr) is System.Collections.ICollection items))
				throw new NotSupportedException ($"Handle 0x{array_ptr.ToInt64 ():x} is no Java array.");
			var array = Array.CreateInstance (element_type, items.Count);
			items.CopyTo (array, 0);
			return array;
		}
	}
}
