/*
 * Shows a help web page inside a pull-to-refresh layout, falls back to a scrollable text
 * placeholder when the page fails to load, and shows the installed app's version name.
 * OnCreateView finds the views, attaches the nested web client and registers the fragment as both
 * the refresh listener and the scroll-up callback. OnResume picks a cache mode from the current
 * connectivity and loads the page only when the WebView is not already on it. The nested client
 * drives each load: it sets and clears an error flag, toggles the refresh spinner, and on finish
 * shows either the WebView or the placeholder. Links tapped in the page open in other apps instead
 * of the WebView.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Uri = Android.Net.Uri;

namespace Jallanor.Android.Fragments
{
    public class HelpFragment : TitledFragment, SwipeRefreshLayout.IOnRefreshListener, WebViewSwipeRefreshLayout.CanChildScrollUpCallback
    {
        public App JallanorApp => (App)Activity.Application;

        private WebViewSwipeRefreshLayout _helpRefreshLayout;
        private WebView _helpWebView;
        private ScrollView _helpPlaceholderView;
        private TextView _helpPlaceholderTextView;
        /// <summary>
        /// Read from App.HelpUrl on every access, so OnResume and OnRefresh always load its current
        /// value.
        /// </summary>
        private string HelpUrl => App.HelpUrl;

        /// <summary>
        /// Built once when the fragment instance is constructed. Every occurrence of "https" in the
        /// URL is replaced by "http" before the URL goes into the sentence.
        /// </summary>
        private string HelpPlaceholderText = $"Check out help details at {App.HelpUrl.Replace("https", "http")}";

        /// <summary>
        /// Passes "Help" to TitledFragment as this fragment's title.
        /// </summary>
        public HelpFragment() : base("Help")
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.jallanor_help_fragment, container, false);
            var versionTextView = view.FindViewById<TextView>(Resource.Id.help_app_version);
            _helpRefreshLayout = view.FindViewById<WebViewSwipeRefreshLayout>(Resource.Id.help_refresh_layout);
            // The WebView and the placeholder are both found under the refresh layout.
            // CanSwipeRefreshChildScrollUp decides between them by their visibility.
            _helpWebView = _helpRefreshLayout.FindViewById<WebView>(Resource.Id.help_webview);
            _helpPlaceholderView = _helpRefreshLayout.FindViewById<ScrollView>(Resource.Id.help_placeholder_view);
            _helpPlaceholderTextView = _helpPlaceholderView.FindViewById<TextView>(Resource.Id.help_placeholder_text);

            // The placeholder starts hidden. Only OnPageFinished after a failed load shows it
            // again.
            _helpPlaceholderView.Visibility = ViewStates.Gone;
            _helpWebView.SetWebViewClient(new ProgressWebViewClient(this, _helpRefreshLayout, _helpPlaceholderView));
            // Software layer type draws the WebView without hardware acceleration.
            _helpWebView.SetLayerType(LayerType.Software, null);
            // Together with UseWideViewPort, this zooms the page out so that its width fits the
            // screen.
            _helpWebView.Settings.LoadWithOverviewMode = true;
            _helpWebView.Settings.UseWideViewPort = true;

            _helpPlaceholderTextView.Text = HelpPlaceholderText;
            _helpRefreshLayout.SetOnRefreshListener(this);
            // Without this callback the layout could start a refresh on a downward pull while the
            // visible content is still scrolled down.
            _helpRefreshLayout.SetCanChildScrollUpCallback(this);
            
            // Reads the version name of this app's own package. The name is shown under the fixed
            // prefix below.
            var pInfo = Activity.PackageManager.GetPackageInfo(Activity.PackageName, PackageInfoFlags.MetaData);
            var versionName = pInfo.VersionName;
            
            versionTextView.Text = "The Crowd's Line " + versionName;
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so coming back to the screen is reported again, not just the
            // first open.
            GoogleAnalyticsHelper.Instance.OpenedScreen(Activity, "Help", nameof(HelpFragment));
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // With a connected network the WebView uses normal caching. Offline, CacheOnly serves
            // a copy from the cache, so a page seen before still shows, while a page never cached
            // fails and brings up the placeholder.
            var connectivityManager = (ConnectivityManager)Activity.GetSystemService(Context.ConnectivityService);
            if (connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected)
            {
                _helpWebView.Settings.CacheMode = CacheModes.Default;
            }
            else
            {
                _helpWebView.Settings.CacheMode = CacheModes.CacheOnly;
            }
                       
            // Url is null before the first load, so the page loads then. If the WebView is already
            // on HelpUrl, resuming keeps the current page and its scroll position.
            if(!HelpUrl.Equals(_helpWebView.Url))
            {
                _helpWebView.LoadUrl(HelpUrl);
            }
        }

        #region SwipeRefreshLayout.IOnRefreshListener
        /// <summary>
        /// Called on a pull-to-refresh. ClearCache(false) clears only the in-memory cache and keeps
        /// the disk files. The cache mode set by the last OnResume still applies to the reload.
        /// </summary>
        public void OnRefresh()
        {
            _helpWebView.ClearCache(false);
            _helpWebView.LoadUrl(HelpUrl);
        }
        #endregion

        #region WebViewSwipeRefreshLayout.CanChildScrollUpCallback
        /// <summary>
        /// Returning true makes the layout treat the pull as scrolling, not as a refresh. For
        /// example, a visible placeholder at ScrollY 0 gives false, so the refresh starts. When the
        /// WebView is hidden and the placeholder is not visible, the method returns true and no
        /// refresh can start.
        /// </summary>
        public bool CanSwipeRefreshChildScrollUp()
        {
            if (_helpPlaceholderView.Visibility == ViewStates.Visible)
            {
                return _helpPlaceholderView.ScrollY > 0;
            }
            else
            {
                return _helpWebView.Visibility != ViewStates.Visible || _helpWebView.ScrollY > 0;
            }
        }
        #endregion

        private class ProgressWebViewClient : WebViewClient
        {
            private SwipeRefreshLayout HelpRefreshLayout;
            private ScrollView HelpPlaceholderView;
            private global::Android.Support.V4.App.Fragment HelpContext;
            /// <summary>
            /// Set by OnReceivedError, cleared by OnPageStarted, and read by OnPageFinished to pick
            /// which view to show.
            /// </summary>
            private bool _hasError;

            public ProgressWebViewClient(global::Android.Support.V4.App.Fragment helpContext, SwipeRefreshLayout helpRefreshLayout, ScrollView helpPlaceholderView)
            {
                HelpContext = helpContext;
                HelpRefreshLayout = helpRefreshLayout;
                HelpPlaceholderView = helpPlaceholderView;
            }

            /// <summary>
            /// Every link is handed to an outside app by scheme and never opens inside the WebView,
            /// since true is always returned. A URI that no app on the phone handles is ignored.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                Intent intent = null;
                // mailto links open a compose screen through SENDTO. tel links open the dialer
                // with the number filled in, without placing a call. Any other URI goes to
                // ACTION_VIEW.
                if(url.StartsWith("mailto:"))
                {
                    intent = new Intent(Intent.ActionSendto, Uri.Parse(url));
                }
                else if(url.StartsWith("tel:"))
                {
                    intent = new Intent(Intent.ActionDial, Uri.Parse(url));
                }
                else
                {
                    intent = new Intent(Intent.ActionView, Uri.Parse(url));
                }

                if(intent != null)
                {
                    try
                    {
                        // Started through the fragment, using its host activity.
                        HelpContext.StartActivity(intent);
                    }
                    catch (ActivityNotFoundException)
                    {
                    }
                }
                return true;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                // Shows the spinner for loads from OnResume as well as for pulls. Clearing the
                // flag keeps an earlier failure from hiding a later successful load.
                HelpRefreshLayout.Refreshing = true;
                _hasError = false;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // The view swap below relies on OnReceivedError having already set the flag for a
                // failed load before the load finishes.
                HelpRefreshLayout.Refreshing = false;

                if (_hasError)
                {
                    HelpPlaceholderView.Visibility = ViewStates.Visible;
                    view.Visibility = ViewStates.Gone;
                }
                else
                {
                    HelpPlaceholderView.Visibility = ViewStates.Gone;
                    view.Visibility = ViewStates.Visible;
                }
            }
            public override void OnReceivedError(WebView view, ClientError errorCode, String description, String failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
                HelpRefreshLayout.Refreshing = false;
                // The spinner stops here as well as in OnPageFinished. Nothing changes visibility
                // until the load finishes.
                _hasError = true;
            }

        }
    }
}
