/*
 * Shows a scoring web page inside a pull-to-refresh layout and falls back to a scrollable text
 * placeholder when the page fails to load. The class derives straight from the support Fragment,
 * so it has no title. OnCreateView finds the views, attaches the nested web client and registers
 * the fragment as both the refresh listener and the scroll-up callback. OnResume chooses the cache
 * mode from connectivity and loads the page only when the WebView is elsewhere. The nested client
 * sets an error flag during each load, drives the spinner, and on finish shows either the WebView
 * or the placeholder, while tapped links go to other apps.
 */
using System;
using Android.Content;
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
    public class ScoringFragment : global::Android.Support.V4.App.Fragment, SwipeRefreshLayout.IOnRefreshListener,
        WebViewSwipeRefreshLayout.CanChildScrollUpCallback
    {
        public App JallanorApp => (App)Activity.Application;

        private WebViewSwipeRefreshLayout _scoringRefreshLayout;
        private WebView _scoringWebView;
        private ScrollView _scoringPlaceholderView;
        private TextView _scoringPlaceholderTextView;
        /// <summary>
        /// Read from App.ScoringUrl on every access, so each load uses its current value.
        /// </summary>
        private string ScoringUrl => App.ScoringUrl;

        /// <summary>
        /// Computed once per fragment instance. Each "https" in the URL becomes "http" before the
        /// URL is placed in the sentence.
        /// </summary>
        private string ScoringPlaceholderText =
            $"Check out  scoring details at {App.ScoringUrl.Replace("https", "http")}";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Not attached to the container here, because the fragment manager attaches the
            // returned view.
            var view = inflater.Inflate(Resource.Layout.jallanor_scoring_fragment, container, false);

            _scoringRefreshLayout = view.FindViewById<WebViewSwipeRefreshLayout>(Resource.Id.scoring_refresh_layout);
            // Found from the root view, not from the refresh layout. The scroll-up callback
            // chooses between this WebView and the placeholder.
            _scoringWebView = view.FindViewById<WebView>(Resource.Id.scoring_webview);
            _scoringPlaceholderView = view.FindViewById<ScrollView>(Resource.Id.scoring_placeholder_view);
            _scoringPlaceholderTextView =
                _scoringPlaceholderView.FindViewById<TextView>(Resource.Id.scoring_placeholder_text);

            // Hidden until a load ends with an error.
            _scoringPlaceholderView.Visibility = ViewStates.Gone;
            _scoringWebView.SetWebViewClient(new ProgressWebViewClient(this, _scoringRefreshLayout,
                _scoringPlaceholderView));
            // Software rendering turns off hardware acceleration for this WebView.
            _scoringWebView.SetLayerType(LayerType.Software, null);
            // With a wide viewport, overview mode zooms out so the page width fits the screen.
            _scoringWebView.Settings.LoadWithOverviewMode = true;
            _scoringWebView.Settings.UseWideViewPort = true;

            _scoringPlaceholderTextView.Text = ScoringPlaceholderText;
            _scoringRefreshLayout.SetOnRefreshListener(this);
            // Lets the layout ask whether the visible child can still scroll up before it starts a
            // refresh.
            _scoringRefreshLayout.SetCanChildScrollUpCallback(this);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Reported on each start, including when the screen is shown again.
            GoogleAnalyticsHelper.Instance.OpenedScreen(Activity, "Scoring", nameof(ScoringFragment));
        }

        public override void OnResume()
        {
            base.OnResume();

            // When offline, CacheOnly loads only a cached copy. A page that was never cached then
            // fails and shows the placeholder.
            var connectivityManager = (ConnectivityManager)Activity.GetSystemService(
                                          Context.ConnectivityService);
            if (connectivityManager.ActiveNetworkInfo != null &&
                connectivityManager.ActiveNetworkInfo.IsConnected)
            {
                _scoringWebView.Settings.CacheMode = CacheModes.Default;
            }
            else
            {
                _scoringWebView.Settings.CacheMode = CacheModes.CacheOnly;
            }

            // Url is null before the first load, so the page loads then. Once the WebView is on
            // ScoringUrl, resuming leaves the page and its scroll position as they are.
            if (!ScoringUrl.Equals(_scoringWebView.Url))
            {
                _scoringWebView.LoadUrl(ScoringUrl);
            }
        }

        #region SwipeRefreshLayout.IOnRefreshListener

        /// <summary>
        /// A pull clears only the in-memory cache, keeping the disk files, and reloads the page
        /// under the cache mode chosen in OnResume.
        /// </summary>
        public void OnRefresh()
        {
            _scoringWebView.ClearCache(false);
            _scoringWebView.LoadUrl(ScoringUrl);
        }

        #endregion

        #region WebViewSwipeRefreshLayout.CanChildScrollUpCallback

        /// <summary>
        /// True means the child can still scroll, so a pull scrolls it instead of refreshing. For
        /// example, a visible WebView at ScrollY 0 gives false, so the refresh starts. A hidden
        /// WebView with no visible placeholder gives true, which blocks refreshing.
        /// </summary>
        public bool CanSwipeRefreshChildScrollUp()
        {
            if (_scoringPlaceholderView.Visibility == ViewStates.Visible)
            {
                return _scoringPlaceholderView.ScrollY > 0;
            }
            else
            {
                return _scoringWebView.Visibility != ViewStates.Visible || _scoringWebView.ScrollY > 0;
            }
        }

        #endregion

        private class ProgressWebViewClient : WebViewClient
        {
            private SwipeRefreshLayout ScoringRefreshLayout;
            private ScrollView ScoringPlaceholderView;
            private global::Android.Support.V4.App.Fragment ScoringContext;
            /// <summary>
            /// Set on an error, cleared when a page starts, and read when it finishes.
            /// </summary>
            private bool _hasError;

            public ProgressWebViewClient(global::Android.Support.V4.App.Fragment scoringContext,
                SwipeRefreshLayout scoringRefreshLayout, ScrollView scoringPlaceholderView)
            {
                ScoringContext = scoringContext;
                ScoringRefreshLayout = scoringRefreshLayout;
                ScoringPlaceholderView = scoringPlaceholderView;
            }

            /// <summary>
            /// Every link opens in an outside app, chosen by mailto, tel or other scheme. The
            /// WebView itself never navigates, since true is always returned. A URI that no app on
            /// the phone handles is ignored.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                Intent intent = null;
                // mailto opens a compose screen through SENDTO. tel opens the dialer without
                // placing a call. Every other URI uses ACTION_VIEW.
                if (url.StartsWith("mailto:"))
                {
                    intent = new Intent(Intent.ActionSendto, Uri.Parse(url));
                }
                else if (url.StartsWith("tel:"))
                {
                    intent = new Intent(Intent.ActionDial, Uri.Parse(url));
                }
                else
                {
                    intent = new Intent(Intent.ActionView, Uri.Parse(url));
                }

                if (intent != null)
                {
                    try
                    {
                        // Started through the fragment, using its host activity.
                        ScoringContext.StartActivity(intent);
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
                ScoringRefreshLayout.Refreshing = true;
                // Resetting the flag lets a successful reload bring the WebView back after an
                // earlier failure.
                _hasError = false;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // The choice below depends on OnReceivedError having run before this callback for
                // a failed load.
                ScoringRefreshLayout.Refreshing = false;

                if (_hasError)
                {
                    ScoringPlaceholderView.Visibility = ViewStates.Visible;
                    view.Visibility = ViewStates.Gone;
                }
                else
                {
                    ScoringPlaceholderView.Visibility = ViewStates.Gone;
                    view.Visibility = ViewStates.Visible;
                }
            }

            public override void OnReceivedError(WebView view, ClientError errorCode, String description,
                String failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
                ScoringRefreshLayout.Refreshing = false;
                // Stops the spinner at once. The placeholder appears only when OnPageFinished
                // runs.
                _hasError = true;
            }
        }
    }
}
