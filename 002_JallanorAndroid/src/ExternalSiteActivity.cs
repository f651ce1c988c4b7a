/*
 * Shows a web page in a WebView inside a swipe-to-refresh layout, and shows a scrollable message
 * in place of the page when a load fails. The page address comes from the launching intent's "Url"
 * extra. OnCreate wires the views and hands the refresh layout and placeholder to the nested
 * client, which then drives the spinner and decides which view is shown. The activity and client
 * share the InitialLoad flag: the activity sets it before each load of the start address, and the
 * client clears it once a page finishes without error. While the flag is set, ordinary links stay
 * in the view. OnResume chooses the cache mode from connectivity and reloads only when the view
 * shows some other address.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using Jallanor.Android;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Uri = Android.Net.Uri;

namespace Jallanor.Android
{
	[Activity(Label = "The Crowd's Line",
	          ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
	          Icon = "@drawable/ic_launcher",
		      Theme = "@style/Theme.Jallanor.V2")]
	[MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
	public class ExternalSiteActivity : AppCompatActivity, SwipeRefreshLayout.IOnRefreshListener, WebViewSwipeRefreshLayout.CanChildScrollUpCallback
	{
		#region Fields

		private WebViewSwipeRefreshLayout _refreshLayout;

		private WebView _webView;

		private ScrollView _placeholderView;

		private TextView _placeholderTextView;

		private ProgressWebViewClient _webclient;

		/// <summary>
		/// Start address; stays null when the extra is missing or empty, and then OnResume and
		/// OnRefresh load nothing.
		/// </summary>
		private string url;
		#endregion

		#region Public Methods

		[Obsolete]
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var urlTmp = this.Intent.GetStringExtra("Url");

			if (!string.IsNullOrEmpty(urlTmp))
			{
				this.url = urlTmp;
			}

			SetContentView(Resource.Layout.content);

			var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			SetSupportActionBar(toolbar);
			SupportActionBar.SetDisplayShowTitleEnabled(true);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			this._refreshLayout = FindViewById<WebViewSwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
			this._webView = FindViewById<WebView>(Resource.Id.webview);

			this._placeholderView = FindViewById<ScrollView>(Resource.Id.placeholderView);
			this._placeholderTextView = this._placeholderView.FindViewById<TextView>(Resource.Id.placeholderTextView);

			// Hidden until the client sees a failed load finish.
			this._placeholderView.Visibility = ViewStates.Gone;

			// The client gets the refresh layout and placeholder so it can toggle the spinner and
			// swap visibility itself.
			this._webclient = new ProgressWebViewClient(this, this._refreshLayout, this._placeholderView, this.url);

			// Together with UseWideViewPort, the page is laid out at its viewport width and zoomed
			// out to fit the screen.
			_webView.Settings.LoadWithOverviewMode = true;
			_webView.Settings.UseWideViewPort = true;
			_webView.Settings.JavaScriptEnabled = true;
			_webView.SetWebViewClient(_webclient);

			if (Build.VERSION.SdkInt < BuildVersionCodes.Froyo)
			{
				_webView.Settings.PluginsEnabled = true;
			}
			else
			{
				_webView.Settings.SetPluginState(WebSettings.PluginState.On);
			}

			_placeholderTextView.Text = "Could not load webpage. Please try again later.";

			// The activity serves as both the refresh listener and the scroll-up check for the
			// gesture.
			_refreshLayout.SetOnRefreshListener(this);
			_refreshLayout.SetCanChildScrollUpCallback(this);
		}

		protected override void OnResume()
		{
			base.OnResume();

			var cm = (global::Android.Net.ConnectivityManager)GetSystemService(global::Android.Content.Context.ConnectivityService);

			// ActiveNetworkInfo is null with no network; then CacheOnly lets a cached copy show
			// offline.
			if (cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsConnected)
			{
				_webView.Settings.CacheMode = CacheModes.Default;
			}
			else
			{
				_webView.Settings.CacheMode = CacheModes.CacheOnly;
			}

			if (!string.IsNullOrEmpty(this.url))
			{
				// Returning to the activity does not reload a page that is already displayed; if
				// the view ended on another address, for example after a redirect, the start page
				// loads again.
				if (!this.url.Equals(this._webView.Url))
				{
					// Set before loading so redirects during this load stay in the view.
					this._webclient.InitialLoad = true;
					this._webView.LoadUrl(this.url);
				}
			}
		}

		public void OnRefresh()
		{
			// False clears only the in-memory cache, not disk files.
			this._webView.ClearCache(false);
			this._webclient.InitialLoad = true;

			if (!string.IsNullOrEmpty(this.url))
			{
				this._webView.LoadUrl(this.url);
			}
		}

		/// <summary>
		/// Returning true blocks the pull-to-refresh gesture, so refresh starts only from the top
		/// of whichever view is showing.
		/// </summary>
		public bool CanSwipeRefreshChildScrollUp()
		{
			if (this._placeholderView.Visibility == ViewStates.Visible)
			{
				return this._placeholderView.ScrollY > 0;
			}
			else
			{
				// A hidden web view also blocks the gesture here.
				return this._webView.Visibility != ViewStates.Visible || this._webView.ScrollY > 0;
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Home is the up arrow enabled in OnCreate; it simply finishes this activity.
			if (item.ItemId == global::Android.Resource.Id.Home)
			{
				Finish();
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}
		#endregion

		#region Inner classes

		private class ProgressWebViewClient : WebViewClient
		{
			private SwipeRefreshLayout _refreshLayout;

			private ScrollView _placeholderView;

			private Activity _activity;

			/// <summary>
			/// Reset when each page starts, set by OnReceivedError, and read in OnPageFinished to
			/// choose the visible view.
			/// </summary>
			private bool _hasError = false;

			public bool InitialLoad = true;

			public ProgressWebViewClient(Activity activity, SwipeRefreshLayout refreshLayout, ScrollView placeholderView, string url)
			{
				this._activity = activity;
				this._refreshLayout = refreshLayout;
				this._placeholderView = placeholderView;
			}

			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				// mailto and tel go to the system apps. Other links open externally once a page
				// has loaded without error; until then, redirects included, they stay in this
				// view. A link that no app on the phone handles is ignored.
				Intent intent = null;

				if (url.StartsWith("mailto:"))
				{
					intent = new Intent(Intent.ActionSendto, Uri.Parse(url));
				}
				else if (url.StartsWith("tel:"))
				{
					intent = new Intent(Intent.ActionDial, Uri.Parse(url));
				}
				else if (!InitialLoad)
				{
					intent = new Intent(Intent.ActionView, Uri.Parse(url));
				}

				if (intent != null)
				{
					try
					{
						this._activity.StartActivity(intent);
					}
					catch (ActivityNotFoundException)
					{
					}
				}
				else
				{
					view.LoadUrl(url);
				}

				// True means the client handled the URL, which is why the in-view case calls
				// LoadUrl itself.
				return true;
			}

			public override void OnPageStarted(WebView view, string url, global::Android.Graphics.Bitmap favicon)
			{
				base.OnPageStarted(view, url, favicon);

				this._refreshLayout.Refreshing = true;
				// Clearing here keeps an earlier failure from hiding a later successful load.
				this._hasError = false;
			}

			public override void OnPageFinished(WebView view, string url)
			{
				base.OnPageFinished(view, url);

				this._refreshLayout.Refreshing = false;

				if (_hasError)
				{
					this._placeholderView.Visibility = ViewStates.Visible;
					view.Visibility = ViewStates.Gone;
				}
				else
				{
					this._placeholderView.Visibility = ViewStates.Gone;
					view.Visibility = ViewStates.Visible;
					// Only a clean finish ends the initial load, so after a failure links still
					// load in place.
					InitialLoad = false;
				}
			}

			public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
			{
				base.OnReceivedError(view, errorCode, description, failingUrl);

				// Stops the spinner as soon as an error is reported.
				this._refreshLayout.Refreshing = false;
				this._hasError = true;
			}
		}
		#endregion
	}
}
