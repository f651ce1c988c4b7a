// Stand-in of Mono.Android's Java.IO.File over the machine's file system.
using System;
using Android.Runtime;

namespace Java.IO {
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object {
		public File (string pathname) { Path = pathname ?? throw new ArgumentNullException (nameof (pathname)); }

		public string Path { get; }

		public string AbsolutePath => System.IO.Path.GetFullPath (Path);

		public File ParentFile {
			get {
				var parent = System.IO.Path.GetDirectoryName (Path);
				return string.IsNullOrEmpty (parent) ? null : new File (parent);
			}
		}

		/// <summary>Creates the directory and missing parents; false when it already existed or could not be made.</summary>
		public bool Mkdirs ()
		{
			if (System.IO.Directory.Exists (Path) || System.IO.File.Exists (Path))
				return false;
			try {
				System.IO.Directory.CreateDirectory (Path);
				return true;
			} catch (System.IO.IOException) {
				return false;
			} catch (UnauthorizedAccessException) {
				return false;
			}
		}

		public override string ToString () => Path;
	}
}
