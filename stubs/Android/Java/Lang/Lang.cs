// Stand-in of Mono.Android's java.lang classes (Throwable, Exception, Enum, String, Integer, Class, JavaSystem) (no Java VM here).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		public Throwable () { Handle = JavaVM.AllocPeer (this); }

		public Throwable (string message) : base (message) { Handle = JavaVM.AllocPeer (this); }

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			Handle = handle;
			if (handle != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0)
				JavaVM.RegisterPeer (handle, this);
		}

		public IntPtr Handle { get; private set; }

		public void Dispose ()
		{
			Dispose (true);
			if (Handle != IntPtr.Zero)
				JavaVM.UnregisterPeer (Handle, this);
			Handle = IntPtr.Zero;
		}

		protected virtual void Dispose (bool disposing) {}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable {
		public Exception () {}

		public Exception (string message) : base (message) {}

		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/NoSuchFieldException", DoNotGenerateAcw = true)]
	public partial class NoSuchFieldException : Exception {
		public NoSuchFieldException (string message) : base (message) {}

		protected NoSuchFieldException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract partial class Enum : Object {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/CharSequence")]
	public partial interface ICharSequence : IJavaObject, IJavaPeerable {
		int Length ();
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence {
		public String (string value) : base (JNIEnv.NewString (value ?? throw new ArgumentNullException (nameof (value))), JniHandleOwnership.TransferLocalRef) {}

		public String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public int Length () => ToString ().Length;

		public override string ToString () => JavaVM.TextOf (Handle) ?? "";
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed partial class Integer : Object {
		readonly int _value;

		public Integer (int value) { _value = value; }

		/// <summary>
		/// A wrapped handle leaves _value at 0, so IntValue and ToString give 0 here, whereas
		/// Mono.Android reads the value from the Java object.
		/// </summary>
		public Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public int IntValue () => _value;

		public override string ToString () => _value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>A Java class, standing for the managed type of a peer (its Java class in this VM).</summary>
	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object {
		readonly Type _type;

		internal Class (Type type) { _type = type; }

		public Class Superclass => _type.BaseType == null || _type == typeof (Object) ? null : new Class (_type.BaseType);

		public Reflect.Field GetDeclaredField (string name)
		{
			var f = _type.GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
			if (f == null)
				throw new NoSuchFieldException (name);
			return new Reflect.Field (f);
		}

		public override string ToString () => "class " + JavaVM.ClassNameOf (_type).Replace ('/', '.');
	}

	[Register ("java/lang/System", DoNotGenerateAcw = true)]
	public sealed partial class JavaSystem : Object {
		JavaSystem () {}

		public static long CurrentTimeMillis () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
	}
}

namespace Java.Lang.Reflect {

	[Register ("java/lang/reflect/AccessibleObject", DoNotGenerateAcw = true)]
	public partial class AccessibleObject : Object {
		protected AccessibleObject () {}

		/// <summary>
		/// Only stored here: Field.Get and Set reach non-public fields whatever its value, while
		/// Java throws IllegalAccessException for an inaccessible field.
		/// </summary>
		public bool Accessible { get; set; }
	}

	/// <summary>A Java field, over the managed field of the same name.</summary>
	[Register ("java/lang/reflect/Field", DoNotGenerateAcw = true)]
	public sealed partial class Field : AccessibleObject {
		readonly System.Reflection.FieldInfo _field;

		internal Field (System.Reflection.FieldInfo field) { _field = field; }

		public Object Get (Object obj)
		{
			// Only Java objects, ints, strings and null come back; any other field type throws
			// NotSupportedException here, whereas Java's Field.get boxes every primitive.
			switch (_field.GetValue (_field.IsStatic ? null : obj)) {
			case Object o: return o;
			case int i: return i;
			case string s: return s;
			case null: return null;
			default: throw new NotSupportedException ($"Field {_field.Name} holds no Java object.");
			}
		}

		public void Set (Object obj, Object value) => _field.SetValue (_field.IsStatic ? null : obj, value);
	}
}
