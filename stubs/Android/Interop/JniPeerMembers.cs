// Stand-in of Java.Interop's JniPeerMembers, JniType, JniObjectReference and JniArgumentValue over the recording Java VM.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop {

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
	}

	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle) { Handle = handle; }

		public IntPtr Handle { get; }
	}

	public sealed class JniType {
		public JniType (string classname) { Name = classname; }

		public string Name { get; }
		public JniObjectReference PeerReference => new JniObjectReference (JavaVM.ClassRef (Name));
	}

	public class JniPeerMembers {
		JniType _type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => _type ?? (_type = new JniType (JniPeerTypeName));
		public JniInstanceMethods InstanceMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		static IntPtr HandleOf (IJavaPeerable self) => ((IJavaObject) self).Handle;

		public sealed class JniInstanceMethods {
			readonly JniPeerMembers _members;

			internal JniInstanceMethods (JniPeerMembers members) { _members = members; }

			/// <summary>Allocates the Java object: of this class, or of the Java class of a managed subclass.</summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				// Only hands out a fake handle of the chosen class and runs no Java constructor,
				// unlike Java.Interop, which creates the object through JNI.
				var cls = declaringType == null || declaringType == _members.ManagedPeerType ? _members.JniPeerTypeName : JavaVM.ClassNameOf (declaringType);
				return new JniObjectReference (JavaVM.Alloc (cls, null, false));
			}

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var h = HandleOf (self);
				// Records the constructor call without running it, where Java.Interop invokes the
				// Java constructor.
				JavaVM.Record ("new", JavaVM.GetClassName (h), "<init>." + constructorSignature, h, (byte*) parameters, sizeof (JniArgumentValue));
			}

			unsafe string Call (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				JavaVM.Record ("call", _members.JniPeerTypeName, encodedMember, HandleOf (self), (byte*) parameters, sizeof (JniArgumentValue));
				return encodedMember;
			}

			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call (encodedMember, self, parameters);

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call (encodedMember, self, parameters);

			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				Call (encodedMember, self, parameters);
				// Returns a fixed false after recording, where Java.Interop returns the Java
				// method's result.
				return false;
			}

			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				Call (encodedMember, self, parameters);
				// A fixed 0 here instead of the Java method's result.
				return 0;
			}

			/// <summary>
			/// Gives a new object of the declared return class, or a null handle for strings and
			/// non-object returns, rather than what the Java method returned.
			/// </summary>
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference (JavaVM.DefaultObject (Call (encodedMember, self, parameters)));

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference (JavaVM.DefaultObject (Call (encodedMember, self, parameters)));
		}

		public sealed class JniStaticMethods {
			readonly JniPeerMembers _members;

			internal JniStaticMethods (JniPeerMembers members) { _members = members; }

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				JavaVM.Record ("static", _members.JniPeerTypeName, encodedMember, IntPtr.Zero, (byte*) parameters, sizeof (JniArgumentValue));
				return new JniObjectReference (JavaVM.DefaultObject (encodedMember));
			}
		}

		public sealed class JniInstanceFields {
			readonly JniPeerMembers _members;

			internal JniInstanceFields (JniPeerMembers members) { _members = members; }

			public unsafe JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
			{
				var h = HandleOf (self);
				JavaVM.Record ("get", _members.JniPeerTypeName, encodedMember, h, null, 0);
				return new JniObjectReference ((IntPtr) (JavaVM.GetField (h, encodedMember, false) ?? IntPtr.Zero));
			}

			public unsafe void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value)
			{
				var h = HandleOf (self);
				var v = value.Handle;
				JavaVM.Record ("set", _members.JniPeerTypeName, encodedMember, h, (byte*) &v, sizeof (IntPtr));
				JavaVM.SetField (h, encodedMember, value.Handle);
			}
		}

		public sealed class JniStaticFields {
			readonly JniPeerMembers _members;

			internal JniStaticFields (JniPeerMembers members) { _members = members; }

			IntPtr Owner => JavaVM.ClassRef (_members.JniPeerTypeName);

			public unsafe JniObjectReference GetObjectValue (string encodedMember)
			{
				JavaVM.Record ("get", _members.JniPeerTypeName, encodedMember, IntPtr.Zero, null, 0);
				return new JniObjectReference ((IntPtr) (JavaVM.GetField (Owner, encodedMember, true) ?? IntPtr.Zero));
			}

			public unsafe int GetInt32Value (string encodedMember)
			{
				JavaVM.Record ("get", _members.JniPeerTypeName, encodedMember, IntPtr.Zero, null, 0);
				return (int) (JavaVM.GetField (Owner, encodedMember, true) ?? 0);
			}

			public unsafe void SetValue (string encodedMember, int value)
			{
				JavaVM.Record ("set", _members.JniPeerTypeName, encodedMember, IntPtr.Zero, (byte*) &value, sizeof (int));
				JavaVM.SetField (Owner, encodedMember, value);
			}
		}
	}
}
