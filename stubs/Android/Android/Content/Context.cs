// Stand-in of Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res (no Android on this machine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Uri = Android.Net.Uri;

namespace Android.Content {
	public abstract partial class Context : Java.Lang.Object {
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string NotificationService = "notification";
		public const string WindowService = "window";
		public const string LayoutInflaterService = "layout_inflater";

		protected Context () {}
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static Device Phone => Device.Current ?? throw new InvalidOperationException ("No stand-in device is running.");

		public virtual Java.Lang.Object GetSystemService (string name) => Phone.SystemService (name, this);
		public virtual void StartActivity (Intent intent) => Phone.StartIntent (this, intent, -1, null);
		public virtual Context ApplicationContext => Phone.Application;
		public virtual AssetManager Assets => Phone.Package.Assets;
		public virtual ContentResolver ContentResolver => Phone.Resolver;
		public virtual Java.IO.File ExternalCacheDir => Phone.Dir ("external-cache");
		public virtual PackageManager PackageManager => Phone.Packages;
		public virtual string PackageName => Phone.Package.Name;
		public virtual Resources Resources => Phone.Package.Resources;
		/// <summary>
		/// Only the resource id is recorded here and no theme is applied, whereas Android's
		/// setTheme sets the context's base theme.
		/// </summary>
		public virtual void SetTheme (int resid) { Theme = resid; }
		internal int Theme;
		public string GetString (int resId) => Resources.GetString (resId);
	}

	public class ContextWrapper : Context {
		protected ContextWrapper () {}
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public virtual Context BaseContext { get; internal set; }
	}

	// Thrown by StartActivity when no app on the phone takes the intent (see Device.UnhandledSchemes).
	[Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public class ActivityNotFoundException : Java.Lang.Exception {
		public ActivityNotFoundException (string message) : base (message) {}
	}

	[Flags]
	public enum ActivityFlags {
		ClearTop = 0x4000000,
		NewTask = 0x10000000,
	}

	public partial class Intent : Java.Lang.Object, IParcelable {
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		Bundle _extras;
		List<string> _categories;
		internal System.Type TargetType;

		public Intent () {}
		public Intent (string action) { Action = action; }
		public Intent (string action, Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, System.Type type)
		{
			TargetType = type ?? throw new ArgumentNullException (nameof (type));
			Component = new ComponentName (packageContext?.PackageName ?? Context.Phone.Package.Name, type.FullName);
		}
		public Intent (Intent o)
		{
			Action = o.Action; Data = o.Data; Type = o.Type; Package = o.Package; Component = o.Component; Flags = o.Flags; TargetType = o.TargetType;
			_extras = o._extras == null ? null : new Bundle (o._extras);
			_categories = o._categories == null ? null : new List<string> (o._categories);
		}

		public virtual string Action { get; private set; }
		public virtual Uri Data { get; private set; }
		public virtual string Type { get; private set; }
		public virtual string Package { get; private set; }
		public virtual ComponentName Component { get; private set; }
		public virtual ActivityFlags Flags { get; private set; }
		public virtual Bundle Extras => _extras == null ? null : new Bundle (_extras);
		internal Bundle RawExtras => _extras ?? (_extras = new Bundle ());

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.PutExtra (ExtraIntent, target);
			return title == null ? chooser : chooser.PutExtra (ExtraTitle, title);
		}

		public virtual Intent SetAction (string action) { Action = action; return this; }
		public virtual Intent SetData (Uri data) { Data = data; return this; }
		public virtual Intent SetType (string type) { Type = type; return this; }
		public virtual Intent SetPackage (string packageName) { Package = packageName; return this; }
		public virtual Intent SetComponent (ComponentName component) { Component = component; TargetType = null; return this; }
		public virtual Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public virtual Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public virtual Intent AddCategory (string category) { (_categories ?? (_categories = new List<string> ())).Add (category); return this; }

		// As Android's filterEquals: the same action, data, type, package, component and categories; extras and flags aside.
		internal bool FilterEquals (Intent o) => Action == o.Action && Equals (Data, o.Data) && Type == o.Type && Package == o.Package
			&& Component?.FlattenToString () == o.Component?.FlattenToString () && new HashSet<string> (_categories ?? new List<string> ()).SetEquals (o._categories ?? new List<string> ());

		Intent Put (string name, object value) { RawExtras.Put (name, value); return this; }
		public virtual Intent PutExtra (string name, bool value) => Put (name, value);
		public virtual Intent PutExtra (string name, int value) => Put (name, value);
		public virtual Intent PutExtra (string name, long value) => Put (name, value);
		public virtual Intent PutExtra (string name, string value) => Put (name, value);
		public virtual Intent PutExtra (string name, IParcelable value) => Put (name, value);
		public virtual Intent PutExtra (string name, IParcelable[] value) => Put (name, value);
		public virtual Intent PutExtras (Bundle extras) { RawExtras.PutAll (extras); return this; }

		public virtual string GetStringExtra (string name) => _extras?.GetString (name);
		public virtual long GetLongExtra (string name, long defaultValue) => _extras?.Value (name) is long l ? l : defaultValue;
		public virtual Java.Lang.Object GetParcelableExtra (string name) => _extras?.Value (name) as Java.Lang.Object;

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null) parts.Add ("act=" + Action);
			if (Data != null) parts.Add ("dat=" + Data);
			if (Type != null) parts.Add ("typ=" + Type);
			if (Package != null) parts.Add ("pkg=" + Package);
			// Categories (cat=) and flags (flg=) are left out of this text, though Android's
			// Intent.toString shows them; Android also keeps categories as a set, while
			// AddCategory here keeps duplicates.
			if (Component != null) parts.Add ("cmp=" + Component.PackageName + "/" + Component.ClassName);
			if (_extras != null && !_extras.IsEmpty) parts.Add ("(has extras)");
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public abstract void OnReceive (Context context, Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute {
		public string Permission { get; set; }
	}

	public sealed class ComponentName : Java.Lang.Object {
		/// <summary>
		/// Null package or class names are accepted here, whereas Android's ComponentName
		/// constructor throws NullPointerException for either.
		/// </summary>
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
		public string FlattenToString () => PackageName + "/" + ClassName;
		public override string ToString () => "ComponentInfo{" + FlattenToString () + "}";
	}

	public abstract class ContentProvider : Java.Lang.Object {
	}

	public abstract class ContentResolver : Java.Lang.Object {
		// content:// URIs handed out for files (FileProvider), by URI text.
		internal readonly Dictionary<string, string> Files = new Dictionary<string, string> ();

		internal string PathOf (Uri uri)
		{
			if (uri == null)
				return null;
			// Only file URIs and content URIs already recorded in Files resolve here; any other
			// content URI has no provider behind it.
			if (uri.Scheme == "file")
				return uri.Path;
			return Files.TryGetValue (uri.ToString (), out var path) ? path : null;
		}

		public Stream OpenInputStream (Uri uri)
		{
			var path = PathOf (uri);
			if (path == null || !File.Exists (path))
				throw new FileNotFoundException ("No content provider or file for " + uri, path);
			return File.OpenRead (path);
		}

		public ICursor Query (Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			if (uri == null || uri.Scheme != "content" || !Files.TryGetValue (uri.ToString (), out var path))
				return null;
			var columns = projection ?? new[] { "_data", "_display_name", "_size" };
			var values = columns.Select (c => c == "_data" ? path : c == "_display_name" ? System.IO.Path.GetFileName (path)
				: c == "_size" ? (object) new FileInfo (path).Length : c == "orientation" ? (object) 0 : null).ToArray ();
			return new RowCursor (columns, values);
		}

		sealed class RowCursor : Java.Lang.Object, ICursor {
			readonly string[] _columns;
			readonly object[] _values;
			int _position = -1;
			public RowCursor (string[] columns, object[] values) { _columns = columns; _values = values; }
			public bool MoveToFirst () { _position = 0; return true; }
			public int GetColumnIndex (string columnName) => Array.IndexOf (_columns, columnName);
			public int GetColumnIndexOrThrow (string columnName) => GetColumnIndex (columnName) is var i && i >= 0 ? i : throw new ArgumentException ("column '" + columnName + "' does not exist");
			object At (int i) => _position == 0 ? _values [i] : throw new InvalidOperationException ("Cursor is not on a row.");
			public string GetString (int columnIndex) => At (columnIndex)?.ToString ();
			public int GetInt (int columnIndex) => Convert.ToInt32 (At (columnIndex) ?? 0);
			public void Close () {}
		}
	}

	internal sealed class DeviceContentResolver : ContentResolver {
	}

	public class DialogClickEventArgs : EventArgs {
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.Content.PM {
	[Flags]
	public enum PackageInfoFlags {
		Activities = 1,
		MetaData = 128,
	}

	public enum ScreenOrientation {
		Portrait = 1,
	}

	public class PackageItemInfo : Java.Lang.Object {
		public string Name { get; set; }
		public string PackageName { get; set; }
		public string NonLocalizedLabel { get; set; }
	}

	public class ComponentInfo : PackageItemInfo {
	}

	public class ActivityInfo : ComponentInfo {
	}

	public class PackageInfo : Java.Lang.Object {
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	public class ResolveInfo : Java.Lang.Object {
		public ActivityInfo ActivityInfo { get; set; }
		public int Icon { get; set; }
		/// <summary>
		/// The PackageManager argument is ignored and no label resource is loaded: the
		/// non-localized label is used, then the package name.
		/// </summary>
		public string LoadLabel (PackageManager pm) => ActivityInfo?.NonLocalizedLabel ?? ActivityInfo?.PackageName;
	}

	public class LabeledIntent : Intent {
		public LabeledIntent (Intent origIntent, string sourcePackage, string nonLocalizedLabel, int icon) : base (origIntent)
		{
			SourcePackage = sourcePackage;
			NonLocalizedLabel = nonLocalizedLabel;
			IconResource = icon;
		}
		public string SourcePackage { get; }
		public string NonLocalizedLabel { get; }
		public int IconResource { get; }
		public string LoadLabel (PackageManager pm) => NonLocalizedLabel;
	}

	public abstract class PackageManager : Java.Lang.Object {
		public abstract PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags);
		public abstract IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags);
	}

	internal sealed class DevicePackageManager : PackageManager {
		public override PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var package = Context.Phone.Package;
			// Android throws the checked PackageManager.NameNotFoundException here; this stub
			// throws InvalidOperationException with that name in its message, so catch blocks for
			// the Android type will not match.
			if (packageName != package.Name)
				throw new InvalidOperationException ("NameNotFoundException: " + packageName);
			return new PackageInfo { PackageName = package.Name, VersionName = package.VersionName, VersionCode = package.VersionCode };
		}

		// The other apps on the phone: those that take a shared item (Device.SharingApps) and a browser.
		public override IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags)
		{
			// The flags are ignored and only the action is matched. SEND lists Device.SharingApps,
			// VIEW of an http or https URI lists one browser, and every other intent gets an empty
			// list.
			IEnumerable<(string Package, string Activity, string Label)> apps =
				intent.Action == Intent.ActionSend ? Context.Phone.SharingApps
				: intent.Action == Intent.ActionView && intent.Data?.Scheme?.StartsWith ("http") == true ? new[] { ("com.android.chrome", "com.google.android.apps.chrome.Main", "Chrome") }
				: Enumerable.Empty<(string, string, string)> ();
			return apps.Select (a => new ResolveInfo { ActivityInfo = new ActivityInfo { PackageName = a.Package, Name = a.Activity, NonLocalizedLabel = a.Label } }).ToList ();
		}
	}
}

namespace Android.Content.Res {
	public sealed class AssetManager : Java.Lang.Object {
		readonly string _root;
		internal AssetManager (string root) { _root = root; }
		public Stream Open (string fileName)
		{
			var path = System.IO.Path.Combine (_root, fileName);
			if (!File.Exists (path))
				throw new FileNotFoundException ("Asset not found: " + fileName, path);
			return File.OpenRead (path);
		}
	}

	public sealed class Configuration : Java.Lang.Object {
	}

	public class Resources : Java.Lang.Object {
		internal const int StatusBarHeight = 0x01050000;
		readonly AppPackage _package;
		internal Resources (AppPackage package) { _package = package; }

		public virtual DisplayMetrics DisplayMetrics => Device.Metrics ();
		public virtual string GetString (int id) => _package.String (_package.NameOf ("String", id) ?? throw NotFound ("String", id));
		public virtual Color GetColor (int id) => _package.Color (_package.NameOf ("Color", id) ?? throw NotFound ("Color", id));
		/// <summary>
		/// Math.Round here rounds halves to even, so 2.5 gives 2, and 0.3 gives 0. Android rounds
		/// halves up (3) and turns any nonzero size below one pixel into 1 or -1.
		/// </summary>
		public virtual int GetDimensionPixelSize (int id) => id == StatusBarHeight ? 72
			: (int) Math.Round (_package.Dimension (_package.NameOf ("Dimension", id) ?? throw NotFound ("Dimension", id)));
		/// <summary>
		/// An id with no drawable file gives a BitmapDrawable whose Bitmap is null, whereas Android
		/// throws Resources.NotFoundException.
		/// </summary>
		public virtual Drawable GetDrawable (int id) => new BitmapDrawable (BitmapFactory.DecodeResource (this, id)) { ResourceId = id };
		public virtual int GetIdentifier (string name, string defType, string defPackage)
		{
			if (defPackage == "android")
				return defType == "dimen" && name == "status_bar_height" ? StatusBarHeight : 0;
			var kind = defType == "dimen" ? "Dimension" : defType == "anim" ? "Animation" : char.ToUpperInvariant (defType [0]) + defType.Substring (1);
			return _package.TryId (kind, name, out var id) ? id : 0;
		}

		/// <summary>
		/// Android throws Resources.NotFoundException; this stub throws InvalidOperationException
		/// carrying that name, so code that catches the Android type will not catch it.
		/// </summary>
		static Exception NotFound (string kind, int id) => new InvalidOperationException ($"Resources$NotFoundException: {kind} resource ID #0x{id:x}");
	}
}
