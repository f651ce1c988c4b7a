// Stand-in of Mono.Android's Org.Json.JSONObject and JSONArray: an ordered map of names to values, printed as JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Org.Json {
	[Register ("org/json/JSONArray", DoNotGenerateAcw = true)]
	public partial class JSONArray : Java.Lang.Object {
		protected JSONArray (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public partial class JSONObject : Java.Lang.Object {
		readonly List<KeyValuePair<string, object>> _values = new List<KeyValuePair<string, object>> ();

		public JSONObject () {}

		protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual JSONObject Put (string name, int value) => Store (name, value);

		/// <summary>A null value removes the name, as in Java.</summary>
		public virtual JSONObject Put (string name, Java.Lang.Object value) => Store (name, value);

		JSONObject Store (string name, object value)
		{
			if (name == null)
				throw new JSONException ("Names must be non-null");
			lock (_values) {
				// Putting a name again moves it to the end here, so putting a, b, then a prints b
				// first; Android's JSONObject keeps the name's first place and prints a first.
				_values.RemoveAll (p => p.Key == name);
				if (value != null)
					_values.Add (new KeyValuePair<string, object> (name, value));
			}
			return this;
		}

		public override string ToString ()
		{
			lock (_values)
				return "{" + string.Join (",", _values.Select (p => Quote (p.Key) + ":" + Format (p.Value))) + "}";
		}

		static string Quote (string s) => Newtonsoft.Json.JsonConvert.ToString (s);

		static string Format (object value)
		{
			switch (value) {
			case int i: return i.ToString (System.Globalization.CultureInfo.InvariantCulture);
			case Java.Lang.Integer n: return n.ToString ();
			case JSONObject o: return o.ToString ();
			default: return Quote (value.ToString ());
			}
		}
	}

	[Register ("org/json/JSONException", DoNotGenerateAcw = true)]
	public partial class JSONException : Java.Lang.Exception {
		public JSONException (string message) : base (message) {}

		protected JSONException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
