// Stand-in of Mono.Android's Android.Webkit: a web view that records the URL it loads and calls its client's page callbacks, rendering nothing (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Webkit {
	public enum CacheModes {
		Default = -1,
		CacheOnly = 3,
	}

	public enum ClientError {
		HostLookup = -2,
	}

	public abstract class WebSettings : Java.Lang.Object {
		public abstract CacheModes CacheMode { get; set; }
		public abstract bool JavaScriptEnabled { get; set; }
		public abstract bool LoadWithOverviewMode { get; set; }
		public abstract bool PluginsEnabled { get; set; }
		public abstract bool UseWideViewPort { get; set; }
		public abstract void SetPluginState (PluginState state);

		public sealed class PluginState : Java.Lang.Enum {
			PluginState () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
			public static PluginState On { get; } = new PluginState ();
		}
	}

	internal sealed class Settings : WebSettings {
		public override CacheModes CacheMode { get; set; } = CacheModes.Default;
		public override bool JavaScriptEnabled { get; set; }
		public override bool LoadWithOverviewMode { get; set; }
		public override bool PluginsEnabled { get; set; }
		public override bool UseWideViewPort { get; set; }
		public override void SetPluginState (PluginState state) {}
	}

	public class WebViewClient : Java.Lang.Object {
		public WebViewClient () {}
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) {}
		public virtual void OnPageFinished (WebView view, string url) {}
		public virtual void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl) {}
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
	}

	public class WebView : AbsoluteLayout {
		WebViewClient _client;

		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual WebSettings Settings { get; } = new Settings ();
		public virtual string Url { get; private set; }
		public virtual void SetWebViewClient (WebViewClient client) => _client = client;
		public virtual void ClearCache (bool includeDiskFiles) => Context.Phone.WebCache.Clear ();

		// Loads on the next turn of the main looper. A load fails when the device says the URL fails, or
		// when it is offline and the page is not in the cache the settings allow.
		public virtual void LoadUrl (string url)
		{
			Url = url;
			Context.Phone.Post (() => {
				var device = Context.Phone;
				var cached = device.WebCache.Contains (url);
				var fails = device.FailingUrls.Any (p => p == "*" || url.StartsWith (p, StringComparison.OrdinalIgnoreCase))
					|| (Settings.CacheMode == CacheModes.CacheOnly ? !cached : !device.Online);
				_client?.OnPageStarted (this, url, null);
				if (fails)
					_client?.OnReceivedError (this, ClientError.HostLookup, "net::ERR_NAME_NOT_RESOLVED", url);
				else
					device.WebCache.Add (url);
				_client?.OnPageFinished (this, url);
			});
		}

		// The user follows a link on the page.
		internal void Follow (string url)
		{
			if (_client?.ShouldOverrideUrlLoading (this, url) != true)
				LoadUrl (url);
		}

		internal override string Describe () => Url == null ? null : "url=" + Url;
	}
}
