// Stand-in of the Java VM behind bindings: a heap of fake handles, a handle -> managed peer registry, a log of
// every Java call made by managed code, and calls from "Java" into managed code through Register connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>One Java call made by managed code: a method, a constructor ("&lt;init&gt;") or a field get/set.</summary>
	public sealed class JavaCall {
		internal JavaCall (string kind, string javaClass, string name, string signature, IntPtr target, object instance, object[] arguments)
		{
			Kind = kind; JavaClass = javaClass; Name = name; Signature = signature; Target = target; Instance = instance; Arguments = arguments;
		}

		/// <summary>"new", "call", "static", "get" or "set".</summary>
		public string Kind { get; }
		public string JavaClass { get; }
		public string Name { get; }
		public string Signature { get; }
		public string Member => Name + "." + Signature;
		/// <summary>Handle of the Java object called; Zero for static members.</summary>
		public IntPtr Target { get; }
		/// <summary>The managed peer of Target, if it has one.</summary>
		public object Instance { get; }
		/// <summary>Arguments decoded by the JNI signature: primitives, strings, managed peers, bare handles or null.</summary>
		public IReadOnlyList<object> Arguments { get; }

		public override string ToString () => $"{Kind} {JavaClass}.{Member} ({string.Join (", ", Arguments.Select (a => a ?? "null"))})";
	}

	/// <summary>The recording Java VM.</summary>
	public static class JavaVM {
		sealed class Entry {
			public string ClassName;
			public object Peer;
			public string Text;         // java/lang/String contents
			public string ClassOf;      // for java/lang/Class objects: the class they stand for
			public bool IsDefault;      // made up by the VM as a call's default answer
		}

		static readonly object _lock = new object ();
		static readonly Dictionary<IntPtr, Entry> _heap = new Dictionary<IntPtr, Entry> ();
		static readonly Dictionary<string, IntPtr> _classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, (string cls, string name, string sig)> _methods = new Dictionary<IntPtr, (string, string, string)> ();
		static readonly Dictionary<(IntPtr, string), object> _fields = new Dictionary<(IntPtr, string), object> ();
		static readonly List<JavaCall> _calls = new List<JavaCall> ();
		static readonly Dictionary<string, Type> _types = new Dictionary<string, Type> ();
		static readonly HashSet<Assembly> _scanned = new HashSet<Assembly> ();
		static long _next = 0x10000;

		internal static readonly IntPtr JniEnv = new IntPtr (0x0E);

		/// <summary>Every Java call made so far, oldest first.</summary>
		public static IReadOnlyList<JavaCall> Calls {
			get { lock (_lock) return _calls.ToArray (); }
		}

		/// <summary>Makes a Java object of the given class (JNI form, e.g. "java/net/Socket") that has no managed peer yet.</summary>
		public static IntPtr NewObject (string jniClassName) => Alloc (jniClassName, null, false);

		/// <summary>The JNI class name of a handle's object, or null for an unknown handle.</summary>
		public static string GetClassName (IntPtr handle)
		{
			lock (_lock) return _heap.TryGetValue (handle, out var e) ? e.ClassName : null;
		}

		/// <summary>
		/// Calls from Java into managed code, as the Android runtime does: finds the [Register (name, signature,
		/// connector)] member on the target's type, its base types or interfaces, asks the connector for the native
		/// callback and invokes it with (jnienv, handle of target, arguments as JNI values). Returns the callback's
		/// result decoded (string, managed peer, primitive or null).
		/// </summary>
		public static object Invoke (IJavaObject target, string name, string signature, params object[] args)
		{
			if (target == null)
				throw new ArgumentNullException (nameof (target));
			var connector = FindConnector (target.GetType (), name, signature);
			if (connector == null)
				throw new MissingMethodException ($"No [Register (\"{name}\", \"{signature}\")] member on {target.GetType ().FullName}.");
			var callback = (Delegate) connector.Invoke (null, null);
			var types = ParameterTypes (signature);
			if (types.Count != (args?.Length ?? 0))
				throw new ArgumentException ($"{name}{signature} takes {types.Count} arguments.");
			var values = new object [types.Count + 2];
			values [0] = JniEnv;
			values [1] = target.Handle;
			for (int i = 0; i < types.Count; i++)
				values [i + 2] = ToNative (types [i], args [i]);
			object result;
			try {
				result = callback.DynamicInvoke (values);
			} catch (TargetInvocationException e) {
				if (AndroidEnvironment.RaiseUnhandled (e.InnerException))
					return null;
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			var ret = ReturnType (signature);
			return ret [0] == 'L' || ret [0] == '[' ? Decode ((IntPtr) result) : result;
		}

		static MethodInfo FindConnector (Type type, string name, string signature)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			IEnumerable<Type> chain () {
				for (var t = type; t != null; t = t.BaseType)
					yield return t;
				foreach (var i in type.GetInterfaces ())
					yield return i;
			}
			foreach (var t in chain ()) {
				foreach (var m in t.GetMethods (all)) {
					var r = m.GetCustomAttribute<RegisterAttribute> (false);
					if (r == null || r.Name != name || r.Signature != signature || string.IsNullOrEmpty (r.Connector))
						continue;
					var parts = r.Connector.Split (new [] { ':' }, 2);
					var owner = parts.Length == 2 ? Type.GetType (parts [1].Replace ('/', '+'), true) : t;
					for (var o = owner; o != null; o = o.BaseType) {
						var c = o.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
						if (c != null)
							return c;
					}
				}
			}
			return null;
		}

		static object ToNative (string type, object value)
		{
			switch (type [0]) {
			case 'Z': return Convert.ToBoolean (value);
			case 'B': return Convert.ToSByte (value);
			case 'C': return Convert.ToChar (value);
			case 'S': return Convert.ToInt16 (value);
			case 'I': return Convert.ToInt32 (value);
			case 'J': return Convert.ToInt64 (value);
			case 'F': return Convert.ToSingle (value);
			case 'D': return Convert.ToDouble (value);
			}
			switch (value) {
			case null: return IntPtr.Zero;
			case IntPtr p: return p;
			case string s: return JNIEnv.NewString (s);
			case IJavaObject o: return o.Handle;
			}
			throw new ArgumentException ($"Cannot pass {value.GetType ()} as {type}.");
		}

		// ---- heap ----

		internal static IntPtr Alloc (string className, object peer, bool isDefault, string text = null)
		{
			var h = new IntPtr (System.Threading.Interlocked.Increment (ref _next));
			lock (_lock)
				_heap [h] = new Entry { ClassName = className, Peer = peer, IsDefault = isDefault, Text = text };
			return h;
		}

		internal static IntPtr AllocPeer (object peer) => Alloc (ClassNameOf (peer.GetType ()), peer, false);

		internal static void RegisterPeer (IntPtr handle, object peer)
		{
			lock (_lock) {
				if (_heap.TryGetValue (handle, out var e))
					e.Peer = peer;
				else
					_heap [handle] = new Entry { ClassName = ClassNameOf (peer.GetType ()), Peer = peer };
			}
		}

		internal static void UnregisterPeer (IntPtr handle, object peer)
		{
			lock (_lock) {
				if (_heap.TryGetValue (handle, out var e) && e.Peer == peer)
					e.Peer = null;
			}
		}

		internal static object PeerOf (IntPtr handle)
		{
			lock (_lock) return _heap.TryGetValue (handle, out var e) ? e.Peer : null;
		}

		internal static string TextOf (IntPtr handle)
		{
			lock (_lock) return _heap.TryGetValue (handle, out var e) ? e.Text : null;
		}

		internal static IntPtr ClassRef (string className)
		{
			lock (_lock) {
				if (!_classes.TryGetValue (className, out var h)) {
					h = new IntPtr (System.Threading.Interlocked.Increment (ref _next));
					_heap [h] = new Entry { ClassName = "java/lang/Class", ClassOf = className };
					_classes [className] = h;
				}
				return h;
			}
		}

		internal static string ClassOf (IntPtr classRef)
		{
			lock (_lock) return _heap.TryGetValue (classRef, out var e) ? e.ClassOf : null;
		}

		internal static IntPtr MethodId (IntPtr classRef, string name, string signature)
		{
			var h = new IntPtr (System.Threading.Interlocked.Increment (ref _next));
			lock (_lock)
				_methods [h] = (ClassOf (classRef) ?? "java/lang/Object", name, signature);
			return h;
		}

		internal static (string cls, string name, string sig) Method (IntPtr id)
		{
			lock (_lock) {
				if (_methods.TryGetValue (id, out var m))
					return m;
			}
			throw new ArgumentException ("Unknown jmethodID.", nameof (id));
		}

		internal static bool IsInstanceOf (IntPtr obj, IntPtr classRef)
		{
			if (obj == IntPtr.Zero)
				return true;
			string target = ClassOf (classRef), actual;
			Type actualType;
			lock (_lock) {
				if (!_heap.TryGetValue (obj, out var e))
					return false;
				actual = e.ClassName;
				actualType = e.Peer?.GetType ();
			}
			if (target == null || target == actual || target == "java/lang/Object")
				return true;
			actualType = actualType ?? TypeFor (actual);
			var targetType = TypeFor (target);
			// Without class files, a class the VM cannot map to a managed type is taken to be what it is asked to be.
			return actualType == null || targetType == null || targetType.IsAssignableFrom (actualType);
		}

		// ---- fields ----

		internal static object GetField (IntPtr owner, string member, bool isStatic)
		{
			lock (_lock) {
				if (_fields.TryGetValue ((owner, member), out var v))
					return v;
			}
			var type = member.Substring (member.IndexOf ('.') + 1);
			// Static object fields (enum constants and the like) exist from class initialisation on.
			if (isStatic && type [0] == 'L') {
				var h = Alloc (type.Substring (1, type.Length - 2), null, true);
				SetField (owner, member, h);
				return h;
			}
			return null;
		}

		internal static void SetField (IntPtr owner, string member, object value)
		{
			lock (_lock) _fields [(owner, member)] = value;
		}

		// ---- calls ----

		internal static unsafe void Record (string kind, string cls, string encodedMember, IntPtr target, byte* args, int stride)
		{
			int dot = encodedMember.IndexOf ('.');
			string name = encodedMember.Substring (0, dot), sig = encodedMember.Substring (dot + 1);
			object[] values = sig [0] == '(' ? DecodeArgs (sig, args, stride)
				: kind == "set" ? DecodeArgs ("(" + sig + ")V", args, stride) : Array.Empty<object> ();
			Record (kind, cls, name, sig, target, values);
		}

		internal static void Record (string kind, string cls, string name, string sig, IntPtr target, object[] values)
		{
			var call = new JavaCall (kind, cls, name, sig, target, PeerOf (target), values);
			lock (_lock) _calls.Add (call);
		}

		internal static unsafe object[] DecodeArgs (string signature, byte* args, int stride)
		{
			var types = ParameterTypes (signature);
			var values = new object [types.Count];
			for (int i = 0; i < values.Length; i++) {
				byte* p = args + i * stride;
				switch (types [i][0]) {
				case 'Z': values [i] = *p != 0; break;
				case 'B': values [i] = *(sbyte*) p; break;
				case 'C': values [i] = *(char*) p; break;
				case 'S': values [i] = *(short*) p; break;
				case 'I': values [i] = *(int*) p; break;
				case 'J': values [i] = *(long*) p; break;
				case 'F': values [i] = *(float*) p; break;
				case 'D': values [i] = *(double*) p; break;
				default: values [i] = Decode (*(IntPtr*) p); break;
				}
			}
			return values;
		}

		static object Decode (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (_lock) {
				if (_heap.TryGetValue (handle, out var e))
					return e.Peer ?? (object) e.Text ?? handle;
			}
			return handle;
		}

		/// <summary>The answer of a Java call nobody implements: 0/false/null, and for object types a new object of the declared class.</summary>
		internal static IntPtr DefaultObject (string signature)
		{
			var ret = ReturnType (signature);
			if (ret [0] != 'L' || ret == "Ljava/lang/String;")
				return IntPtr.Zero;
			return Alloc (ret.Substring (1, ret.Length - 2), null, true);
		}

		static string ReturnType (string signature) => signature.Substring (signature.IndexOf (')') + 1);

		static List<string> ParameterTypes (string signature)
		{
			var list = new List<string> ();
			int i = signature.IndexOf ('(') + 1;
			while (signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				list.Add (signature.Substring (start, i - start));
			}
			return list;
		}

		// ---- managed peers ----

		internal static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			string cls;
			object peer;
			bool isDefault;
			lock (_lock) {
				_heap.TryGetValue (handle, out var e);
				peer = e?.Peer;
				cls = e?.ClassName;
				isDefault = e?.IsDefault ?? false;
			}
			if (peer is T t)
				return t;
			var mapped = cls == null ? null : TypeFor (cls);
			var type = Activatable (mapped != null && typeof (T).IsAssignableFrom (mapped) ? mapped : typeof (T)) ?? Activatable (typeof (T));
			if (type == null) {
				if (isDefault)
					return null;
				throw new NotSupportedException ($"Unable to activate instance of type {typeof (T)} from native handle 0x{handle.ToInt64 ():x} ({cls}).");
			}
			if (peer != null)
				transfer |= JniHandleOwnership.DoNotRegister;
			try {
				return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		/// <summary>The type itself when concrete, else its invoker (named by its Register connector, or "&lt;Name&gt;Invoker").</summary>
		static Type Activatable (Type type)
		{
			if (!type.IsInterface && !type.IsAbstract)
				return HasHandleCtor (type) ? type : null;
			var r = type.GetCustomAttribute<RegisterAttribute> (false);
			Type invoker = null;
			if (type.IsInterface && !string.IsNullOrEmpty (r?.Connector))
				invoker = type.Assembly.GetType (r.Connector.Replace ('/', '+'));
			invoker = invoker ?? type.Assembly.GetType (type.FullName + "Invoker");
			return invoker != null && type.IsAssignableFrom (invoker) && !invoker.IsAbstract && HasHandleCtor (invoker) ? invoker : null;
		}

		static bool HasHandleCtor (Type type) =>
			type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null) != null;

		// ---- Java class names <-> managed types ----

		/// <summary>A type's Java class: its [Register] name, else the lower-cased namespace path plus the type name.</summary>
		internal static string ClassNameOf (Type type)
		{
			var r = type.GetCustomAttribute<RegisterAttribute> (false);
			if (r != null)
				return r.Name;
			var name = type.IsGenericType ? type.Name.Substring (0, type.Name.IndexOf ('`')) : type.Name;
			for (var d = type.DeclaringType; d != null; d = d.DeclaringType)
				name = d.Name + "_" + name;
			var ns = (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/');
			return ns.Length == 0 ? name : ns + "/" + name;
		}

		internal static Type TypeFor (string className)
		{
			Type t;
			lock (_lock) {
				if (_types.TryGetValue (className, out t))
					return t;
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
					if (!_scanned.Add (asm) || (asm != typeof (JavaVM).Assembly && !asm.GetReferencedAssemblies ().Any (n => n.Name == "Mono.Android")))
						continue;
					Type[] types;
					try {
						types = asm.GetTypes ();
					} catch (ReflectionTypeLoadException e) {
						types = e.Types.Where (x => x != null).ToArray ();
					}
					foreach (var type in types) {
						var r = type.GetCustomAttribute<RegisterAttribute> (false);
						if (r == null || r.Name.Contains ('.') || (_types.ContainsKey (r.Name) && type.Name.EndsWith ("Invoker", StringComparison.Ordinal)))
							continue;
						_types [r.Name] = type;
					}
					asm.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (null, null);
				}
				if (_types.TryGetValue (className, out t))
					return t;
			}
			t = TypeManager.Lookup (className);
			if (t != null)
				lock (_lock) _types [className] = t;
			return t;
		}
	}
}
