// Stand-in of Mono.Android's Android.Runtime.JavaList<T> and JavaArray<T>: Java collections held on the managed side.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime {

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : Java.Lang.Object, IList<T> {
		readonly List<T> _items = new List<T> ();

		public JavaList () {}

		public JavaList (IEnumerable<T> items) { _items.AddRange (items); }

		/// <summary>
		/// Leaves the list empty, unlike Mono.Android, whose list reads and writes the Java
		/// ArrayList behind the handle.
		/// </summary>
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return Java.Interop.JavaVM.PeerOf (handle) as IList<T> ?? new JavaList<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaList<T> (items)).Handle;
		}

		public T this [int index] { get => _items [index]; set => _items [index] = value; }
		public int Count => _items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => _items.Add (item);
		public void Clear () => _items.Clear ();
		public bool Contains (T item) => _items.Contains (item);
		public void CopyTo (T[] array, int arrayIndex) => _items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => _items.GetEnumerator ();
		public int IndexOf (T item) => _items.IndexOf (item);
		public void Insert (int index, T item) => _items.Insert (index, item);
		public bool Remove (T item) => _items.Remove (item);
		public void RemoveAt (int index) => _items.RemoveAt (index);
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	[Register ("[Ljava/lang/Object;", DoNotGenerateAcw = true)]
	public class JavaArray<T> : Java.Lang.Object, IList<T>, ICollection {
		readonly T[] _items;

		public JavaArray (IList<T> items) { _items = new T [items.Count]; items.CopyTo (_items, 0); }

		/// <summary>
		/// Holds no elements, whereas Mono.Android's array reads the Java array behind the handle,
		/// so Count is always 0 for an array made from a handle.
		/// </summary>
		public JavaArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { _items = Array.Empty<T> (); }

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return Java.Interop.JavaVM.PeerOf (handle) as IList<T> ?? new JavaArray<T> (handle, transfer);
		}

		public T this [int index] { get => _items [index]; set => _items [index] = value; }
		public int Count => _items.Length;
		public bool IsReadOnly => false;
		public void Add (T item) => throw new NotSupportedException ("Java arrays have a fixed length.");
		public void Clear () => Array.Clear (_items, 0, _items.Length);
		public bool Contains (T item) => IndexOf (item) >= 0;
		public void CopyTo (T[] array, int arrayIndex) => _items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => ((IEnumerable<T>) _items).GetEnumerator ();
		public int IndexOf (T item) => Array.IndexOf (_items, item);
		public void Insert (int index, T item) => throw new NotSupportedException ("Java arrays have a fixed length.");
		public bool Remove (T item) => throw new NotSupportedException ("Java arrays have a fixed length.");
		public void RemoveAt (int index) => throw new NotSupportedException ("Java arrays have a fixed length.");
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
		void ICollection.CopyTo (Array array, int index) => _items.CopyTo (array, index);
		bool ICollection.IsSynchronized => false;
		object ICollection.SyncRoot => _items;
	}
}
