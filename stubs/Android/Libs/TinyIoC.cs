// Stand-in of the TinyIoC container (the app's TinyIoC/TinyIoC.cs keeps only its enums): registrations by type,
// singletons, instances and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC {

	public class TinyIoCResolutionException : Exception {
		public TinyIoCResolutionException (Type type, Exception inner = null) : base ("Unable to resolve type: " + type.FullName, inner) {}
	}

	public sealed class TinyIoCContainer : IDisposable {
		internal sealed class Registration {
			public Type Implementation;
			public bool Singleton;
			public object Instance;
			public bool OwnsInstance;
		}

		public sealed class RegisterOptions {
			readonly Registration _registration;

			internal RegisterOptions (Registration registration) { _registration = registration; }

			public RegisterOptions AsSingleton ()
			{
				// The library refuses this case with its own registration exception, not an
				// InvalidOperationException.
				if (_registration.Implementation == null)
					throw new InvalidOperationException ("An instance registration cannot become a singleton.");
				_registration.Singleton = true;
				return this;
			}
		}

		readonly Dictionary<Type, Registration> _registrations = new Dictionary<Type, Registration> ();

		public static TinyIoCContainer Current { get; } = new TinyIoCContainer ();

		/// <summary>Forgets every registration, as a new process of the app starts with none (for the stand-in device).</summary>
		internal void Reset ()
		{
			lock (_registrations) _registrations.Clear ();
		}

		/// <summary>Interfaces and abstract types default to singletons, concrete types to one instance per resolve.</summary>
		public RegisterOptions Register (Type registerType, Type registerImplementation)
		{
			if (!registerType.IsAssignableFrom (registerImplementation))
				throw new ArgumentException ($"{registerImplementation} does not implement {registerType}.");
			var r = new Registration { Implementation = registerImplementation, Singleton = registerType.IsInterface || registerType.IsAbstract };
			lock (_registrations)
				_registrations [registerType] = r;
			return new RegisterOptions (r);
		}

		public RegisterOptions Register<RegisterType> (RegisterType instance) where RegisterType : class
		{
			var r = new Registration { Instance = instance ?? throw new ArgumentNullException (nameof (instance)) };
			lock (_registrations)
				_registrations [typeof (RegisterType)] = r;
			return new RegisterOptions (r);
		}

		public ResolveType Resolve<ResolveType> () where ResolveType : class => (ResolveType) Resolve (typeof (ResolveType), new HashSet<Type> ());

		object Resolve (Type type, HashSet<Type> resolving)
		{
			Registration r;
			lock (_registrations)
				_registrations.TryGetValue (type, out r);
			if (r == null)
				return Construct (type, type, resolving);
			lock (r) {
				if (r.Instance != null)
					return r.Instance;
				var value = Construct (type, r.Implementation, resolving);
				if (r.Singleton) {
					r.Instance = value;
					r.OwnsInstance = true;
				}
				return value;
			}
		}

		bool CanResolve (Type type)
		{
			lock (_registrations) {
				if (_registrations.ContainsKey (type))
					return true;
			}
			return !type.IsInterface && !type.IsAbstract && !type.IsPrimitive && type != typeof (string) && type.GetConstructors ().Length > 0;
		}

		/// <summary>Uses the public constructor with the most parameters that can all be resolved.</summary>
		object Construct (Type requested, Type type, HashSet<Type> resolving)
		{
			if (type.IsInterface || type.IsAbstract || !resolving.Add (type))
				throw new TinyIoCResolutionException (requested);
			try {
				foreach (var ctor in type.GetConstructors ().OrderByDescending (c => c.GetParameters ().Length)) {
					var parameters = ctor.GetParameters ();
					if (!parameters.All (p => CanResolve (p.ParameterType)))
						continue;
					var args = parameters.Select (p => Resolve (p.ParameterType, resolving)).ToArray ();
					try {
						return ctor.Invoke (args);
					} catch (TargetInvocationException e) {
						throw new TinyIoCResolutionException (requested, e.InnerException);
					}
				}
				throw new TinyIoCResolutionException (requested);
			} finally {
				resolving.Remove (type);
			}
		}

		public void Dispose ()
		{
			Registration[] all;
			lock (_registrations) {
				all = _registrations.Values.ToArray ();
				_registrations.Clear ();
			}
			foreach (var r in all.Where (r => r.OwnsInstance))
				(r.Instance as IDisposable)?.Dispose ();
		}
	}
}
