// Stand-in of Mono.Android's Android.OS, Android.Net, Android.Provider, Android.Util, Android.Text, Android.Database and Android.Resource (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.App;
using Android.Runtime;
using Java.Interop;

namespace Android {
	public sealed partial class Resource {
		public sealed class Animation {
			public const int FadeIn = 17432576;
			public const int FadeOut = 17432577;
		}

		public sealed class Id {
			public const int Content = 16908290;
			public const int Home = 16908332;
		}

		public sealed class Style {
			public const int ThemeDeviceDefaultLightDialog = 16974130;
		}
	}
}

namespace Android.OS {
	public enum BuildVersionCodes {
		Froyo = 8,
		Kitkat = 19,
		Lollipop = 21,
		O = 26,
	}

	public class Build : Java.Lang.Object {
		/// <summary>
		/// Gives this one fixed string on every run, unlike Android, where the fingerprint comes
		/// from the build of the device the app runs on.
		/// </summary>
		public static string Fingerprint => "jallanor/standin/device:8.0.0/OPR6.170623.013/1:user/release-keys";

		public class VERSION : Java.Lang.Object {
			/// <summary>
			/// Always reports API level 26 here, unlike Android, where it is the level of the
			/// running device.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
		}
	}

	public interface IParcelable : IJavaObject, IJavaPeerable {
	}

	public interface IBinder : IJavaObject, IJavaPeerable {
	}

	internal sealed class Binder : Java.Lang.Object, IBinder {
	}

	public sealed class Bundle : Java.Lang.Object, IParcelable {
		readonly Dictionary<string, object> _map = new Dictionary<string, object> ();

		public Bundle () {}
		public Bundle (Bundle b) { PutAll (b); }

		internal void Put (string key, object value) => _map [key] = value;
		internal object Value (string key) => key != null && _map.TryGetValue (key, out var v) ? v : null;
		internal IEnumerable<KeyValuePair<string, object>> Entries => _map;

		public bool IsEmpty => _map.Count == 0;
		public bool ContainsKey (string key) => key != null && _map.ContainsKey (key);
		public void PutAll (Bundle bundle) { if (bundle != null) foreach (var e in bundle._map) _map [e.Key] = e.Value; }

		public Java.Lang.Object Get (string key)
		{
			switch (Value (key)) {
			case null: return null;
			case Java.Lang.Object o: return o;
			case int i: return i;
			case string s: return s;
			// A float or other formattable value comes back as its invariant-culture text, unlike
			// Android, which gives the boxed number.
			case IFormattable f: return f.ToString (null, CultureInfo.InvariantCulture);
			// A bool comes back as the text True or False, unlike Android, which gives a boxed
			// Boolean.
			default: return Value (key).ToString ();
			}
		}

		public void PutString (string key, string value) => Put (key, value);
		public void PutInt (string key, int value) => Put (key, value);
		public void PutBoolean (string key, bool value) => Put (key, value);
		public void PutFloat (string key, float value) => Put (key, value);

		public string GetString (string key) => Value (key) as string;
		public string GetString (string key, string defaultValue) => Value (key) as string ?? defaultValue;
		public int GetInt (string key) => GetInt (key, 0);
		public int GetInt (string key, int defaultValue) => Value (key) is int v ? v : defaultValue;
		public bool GetBoolean (string key) => GetBoolean (key, false);
		public bool GetBoolean (string key, bool defaultValue) => Value (key) is bool v ? v : defaultValue;
		public float GetFloat (string key) => Value (key) is float v ? v : 0;

		public override string ToString () => "Bundle[{" + string.Join (", ", _map.Select (e => e.Key + "=" + e.Value)) + "}]";
	}
}

namespace Android.Net {
	public class NetworkInfo : Java.Lang.Object {
		/// <summary>
		/// Reads the Online flag of Device.Current, and is true when there is no current device,
		/// unlike Android, which reports the real network.
		/// </summary>
		public bool IsConnected => Device.Current?.Online ?? true;
	}

	public class ConnectivityManager : Java.Lang.Object {
		/// <summary>
		/// Null only when Device.Current is set and offline.
		/// </summary>
		public virtual NetworkInfo ActiveNetworkInfo => Device.Current?.Online == false ? null : new NetworkInfo ();
	}

	public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable {
		static readonly Regex Parts = new Regex (@"^(?:([A-Za-z][A-Za-z0-9+.\-]*):)?(?://([^/?#]*))?([^?#]*)(?:\?([^#]*))?(?:#(.*))?$");

		public static Uri Parse (string uriString) => new StringUri (uriString ?? throw new ArgumentNullException (nameof (uriString)));
		public static Uri FromFile (Java.IO.File file) => Parse ("file://" + file.AbsolutePath);

		public abstract string Scheme { get; }
		public abstract string Host { get; }
		public abstract string Path { get; }
		public virtual IList<string> PathSegments => (Path ?? "").Split (new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList ();
		public virtual string LastPathSegment => PathSegments.LastOrDefault ();

		public override bool Equals (object obj) => obj is Uri u && u.ToString () == ToString ();
		public override int GetHashCode () => ToString ().GetHashCode ();

		sealed class StringUri : Uri {
			readonly string _text;
			readonly Match _m;
			public StringUri (string text) { _text = text; _m = Parts.Match (text); }
			string Part (int i) => _m.Groups [i].Success ? _m.Groups [i].Value : null;
			public override string Scheme => Part (1);
			public override string Host { get { var a = Part (2); return a == null ? null : Regex.Replace (a, @"^[^@]*@|:\d*$", ""); } }
			public override string Path => Part (3) is var p && p.Length > 0 ? System.Uri.UnescapeDataString (p) : (Part (2) != null ? "" : null);
			public override string ToString () => _text;
		}
	}
}

namespace Android.Provider {
	public sealed class DocumentsContract : Java.Lang.Object {
		public static string GetDocumentId (Android.Net.Uri documentUri)
		{
			var segments = documentUri.PathSegments;
			// Only the document/id form is accepted; Android's DocumentsContract also takes a tree
			// URI whose third segment is document.
			if (segments.Count < 2 || segments [0] != "document")
				throw new ArgumentException ("Invalid URI: " + documentUri);
			return segments [1];
		}
	}

	public sealed class MediaStore : Java.Lang.Object {
		public sealed class Images : Java.Lang.Object {
			public sealed class Media : Java.Lang.Object {
				public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse ("content://media/external/images/media");
			}
		}
	}
}

namespace Android.Database {
	public interface ICursor : IJavaObject, IJavaPeerable {
		void Close ();
		int GetColumnIndex (string columnName);
		int GetColumnIndexOrThrow (string columnName);
		int GetInt (int columnIndex);
		string GetString (int columnIndex);
		bool MoveToFirst ();
	}
}

namespace Android.Util {
	public enum ComplexUnitType {
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}

	public enum DisplayMetricsDensity {
		Ldpi = 120,
		Mdpi = 160,
		Hdpi = 240,
		Xhdpi = 320,
		Xxhdpi = 480,
		Xxxhdpi = 640,
	}

	public class DisplayMetrics : Java.Lang.Object {
		public float Density { get; set; }
		public DisplayMetricsDensity DensityDpi { get; set; }
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
		public float ScaledDensity { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
		public void SetTo (DisplayMetrics o)
		{
			Density = o.Density; DensityDpi = o.DensityDpi; HeightPixels = o.HeightPixels; WidthPixels = o.WidthPixels;
			ScaledDensity = o.ScaledDensity; Xdpi = o.Xdpi; Ydpi = o.Ydpi;
		}
	}

	public interface IAttributeSet : IJavaObject, IJavaPeerable {
		int GetAttributeIntValue (string @namespace, string attribute, int defaultValue);
	}

	public sealed class Log {
		static int Write (string level, string tag, string msg)
		{
			// The line goes to Device.Current's Logcat list and is dropped when there is no
			// device, unlike Android, which writes to the system log.
			Device.Current?.Logcat.Add (level + "/" + tag + ": " + msg);
			// Returns the message's length in chars, not the bytes written as Android's Log does.
			return msg?.Length ?? 0;
		}
		public static int Error (string tag, string msg) => Write ("E", tag, msg);
	}

	public class TypedValue : Java.Lang.Object {
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
			case ComplexUnitType.In: return value * metrics.Xdpi;
			case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
			default: return value;
			}
		}
	}
}

namespace Android.Text {
	public interface INoCopySpan : IJavaObject, IJavaPeerable {
	}

	public interface ISpanned : Java.Lang.ICharSequence {
	}

	public interface IEditable : Java.Lang.ICharSequence {
	}

	public interface ITextWatcher : INoCopySpan {
		void AfterTextChanged (IEditable s);
		void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after);
		void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count);
	}

	[Flags]
	public enum InputTypes {
		ClassNumber = 2,
	}

	// Text held as a Java char sequence (what Html.FromHtml and an EditText's Editable give).
	internal sealed class CharSequence : Java.Lang.Object, ISpanned, IEditable {
		readonly string _text;
		public CharSequence (string text) { _text = text ?? ""; }
		public int Length () => _text.Length;
		public override string ToString () => _text;
	}

	public class Html : Java.Lang.Object {
		public static ISpanned FromHtml (string source)
		{
			// Only line breaks and paragraph ends survive; all other tags are stripped, so the
			// links and styling spans Android's Html.FromHtml keeps are lost.
			var text = Regex.Replace (source ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"</p\s*>", "\n\n", RegexOptions.IgnoreCase);
			text = WebUtility.HtmlDecode (Regex.Replace (text, "<[^>]*>", ""));
			return new CharSequence (text.TrimEnd ('\n'));
		}
	}
}

namespace Android.Text.Method {
	public interface IMovementMethod : IJavaObject, IJavaPeerable {
	}

	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod {
		public static IMovementMethod Instance { get; } = new LinkMovementMethod ();
	}
}
