/*
 * Loads the daily leaderboard and a separate announcement message from a user service resolved
 * from the container. Players appear in a list with a progress bar footer, and the message appears
 * in an expandable panel. OnCreateView must run before OnResume, because both loaders use
 * _rootView, _progressBar and _adapter, which it creates. OnResume awaits the leaderboard, then
 * starts the message request without awaiting it, then records tracking. Each request has its own
 * CancellationTokenSource; a new request cancels the old one, and OnPause cancels and disposes
 * both. A fetched leaderboard sets a header based on Eastern time and is saved as JSON.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Org.Json;
using PerpetualEngine.Storage;
using Jallanor.Android.Adapters;
using Jallanor.Android.Controls;
using Jallanor.Data.Models;
using Jallanor.Data.Services;
using TinyIoC;

namespace Jallanor.Android.Fragments
{
    public class LeaderboardFragment : TitledFragment
    {
        public App JallanorApp => (App) Activity.Application;
        CancellationTokenSource _gamesCancellationTokenSource;
        CancellationTokenSource _messageCancellationTokenSource;
        /// <summary>
        /// Token source for the leaderboard request. It is null while no leaderboard request is
        /// running.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;
        ViewGroup _rootView;
        ProgressBar _progressBar;
        LeaderboardAdapter _adapter;

        public LeaderboardFragment() : base("Daily Leaderboard")
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Lets this fragment take part in the host's options menu callbacks.
            HasOptionsMenu = true;
        }

        /// <summary>
        /// The leaderboard is awaited before the message request starts, so the two never overlap.
        /// Tracking runs only after both have been started. A pause while the leaderboard loads
        /// stops here; the next resume starts again.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await UpdateDataFromApi();
            if (!IsResumed)
                return;
            UpdateMessageFromApi();
            JallanorApp.Mixpanel.Track("Opened Leaderboard", new JSONObject());
            GoogleAnalyticsHelper.Instance.OpenedScreen(Activity, "Leaderboard", nameof(LeaderboardFragment));
        }

        private async Task UpdateDataFromApi()
        {
            // The service is disposed when the method leaves the block, including after the await
            // and when an exception is caught.
            using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
            {
                try
                {
                    _progressBar.Visibility = ViewStates.Visible;
                    // Cancels the token of a request that is still running before the field is
                    // replaced. The old source is not disposed here.
                    if (_cancellationTokenSource != null)
                        _cancellationTokenSource.Cancel();

                    _cancellationTokenSource = new CancellationTokenSource();
                    var leaderboard = await service.GetLeaderboard(_cancellationTokenSource.Token, JallanorApp.ApiAccessToken);

                    _progressBar.Visibility = ViewStates.Gone;
                    // Cleared after success, so OnPause finds nothing to cancel for a request that
                    // has finished.
                    _cancellationTokenSource = null;
                    // Skips the list and header update when no view has been inflated.
                    if (_rootView != null)
                    {
                        PopulateLeaderboards(leaderboard);
                        UpdateListOnServiceComplete();
                    }
                }
                catch (OperationCanceledException)
                {
                    //eat it
                }
                catch (Exception)
                {
                    // Any failure other than cancellation shows this long toast. That includes a
                    // failure inside PopulateLeaderboards, such as an unknown time zone id. The
                    // progress bar is not hidden on this path.
                    Toast.MakeText(Activity, "Unable to retrieve the leaderboard. Check your network connection.", ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// The async void method is started without being awaited, so all of its exceptions must be
        /// caught here. Any failure hides the progress bar and the announcement stays hidden.
        /// </summary>
        async void UpdateMessageFromApi()
        {
            using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
            {
                try
                {
                    // Both requests use the one footer progress bar. Whichever request finishes
                    // last decides its final state.
                    _progressBar.Visibility = ViewStates.Visible;
                    if (_messageCancellationTokenSource != null)
                        _messageCancellationTokenSource.Cancel();

                    _messageCancellationTokenSource = new CancellationTokenSource();
                    var message = await service.GetLeaderboardMessage(_messageCancellationTokenSource.Token, JallanorApp.ApiAccessToken);

                    // With a null message the layout keeps its inflated visibility.
                    if (message != null)
                    {
                        // Both branches post their UI changes through RunOnUiThread, so they run
                        // on the UI thread.
                        Activity.RunOnUiThread(() =>
                        {
                            // The same expandable layout whose header PopulateLeaderboards fills.
                            // The message goes into its content part, and the panel is made
                            // visible only when a message exists.
                            var expandableLayout = _rootView.FindViewById<ExpandableLayout>(Resource.Id.leaderboard_message_layout);
                            expandableLayout.Visibility = ViewStates.Visible;

                            var contentLayout = expandableLayout.ContentLayout;
                            var textView = contentLayout.FindViewById<TextView>(Resource.Id.leaderboard_message_label);
                            textView.Text = message;

                            _progressBar.Visibility = ViewStates.Gone;
                        });
                    }
                    else
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            _progressBar.Visibility = ViewStates.Gone;
                        });
                    }

                    // Reached only when the request succeeds. A cancelled request leaves the field
                    // as OnPause or the next call set it.
                    _messageCancellationTokenSource = null;
                }
                catch (OperationCanceledException)
                {
                    //eat it
                }
                catch (Exception)
                {
                    _progressBar.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Called right after PopulateLeaderboards, so the spinner hides only after the list has
        /// been updated.
        /// </summary>
        private void UpdateListOnServiceComplete()
        {
                _progressBar.Visibility = ViewStates.Gone;
        }

        private void PopulateLeaderboards(DailyLeaderboard leaderboard)
        {
            var expandableLayout = _rootView.FindViewById<ExpandableLayout>(Resource.Id.leaderboard_message_layout);

            var headerLayout = expandableLayout.HeaderLayout;
            var headerLabel = headerLayout.FindViewById<TextView>(Resource.Id.leaderboard_header_label);
            // The IANA id is resolved at run time. If it cannot be found, the exception reaches
            // the general catch in UpdateDataFromApi.
            TimeZoneInfo easternZone = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            DateTime currentEasternTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, easternZone);
            // The cutoff is today's 09:00 Eastern, even when the current Eastern time is earlier
            // than that.
            DateTime todayNineAMTime = currentEasternTime.Date.AddHours(9); // 9AM
            // ToUniversalTime treats a value of unspecified kind as local time before the
            // conversion to Eastern time.
            var leaderboardEffectiveDate = TimeZoneInfo.ConvertTimeFromUtc(leaderboard.EffectiveDate.ToUniversalTime(), easternZone);
            // For example, with a cutoff of today 09:00, an effective time of 08:30 today gives
            // "Top Players as of" followed by the full month name and two-digit day. An effective
            // time of 09:30 today gives "Today's Top Players".
            if (leaderboardEffectiveDate < todayNineAMTime)
            {
                headerLabel.Text = "Top Players as of " + leaderboardEffectiveDate.ToString("MMMM dd");
            }
            else
            {
                headerLabel.Text = "Today's Top Players";
            }

            // Stores the last fetched leaderboard as JSON under the "JallanorData" group and
            // "Leaderboard" key. This is overwritten on every successful fetch.
            SimpleStorage.EditGroup("JallanorData")
                .Put("Leaderboard", JsonConvert.SerializeObject(leaderboard));
            
            // The adapter gets the new players and is then told to redraw the list.
            _adapter.SetUsers(leaderboard.DailyPlayers);
            _adapter.NotifyDataSetChanged();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Density times 10, truncated by the cast. Density 2.0 gives 20 px, and 1.5 gives 15
            // px.
            var margin = (int) (Resources.DisplayMetrics.Density * 10); // 10 dips in pixels
            // When the view is created again, the earlier adapter is disposed and replaced, so the
            // list never shares the old one.
            if (_adapter != null)
            {
                _adapter.Dispose();
                _adapter = null;
            }

            _adapter = new LeaderboardAdapter(Activity);

            _rootView = (ViewGroup) inflater.Inflate(Resource.Layout.jallanor_leaderboard_fragment, container, false);
            // Sets _progressBar as a side effect, replacing any bar from an earlier view.
            var progressBarView = CreateProgressBarView(margin);

            ListView listView = _rootView.FindViewById<ListView>(Resource.Id.leaderboard_list);
            // The footer is added before the adapter is set, because older Android versions
            // require footers to be added before setAdapter.
            listView.AddFooterView(progressBarView);
            listView.Adapter = _adapter;

            ExpandableLayout expander = _rootView.FindViewById<ExpandableLayout>(Resource.Id.leaderboard_message_layout);
            var expandArrow = expander.HeaderLayout.FindViewById<ImageView>(Resource.Id.leaderboard_message_arrow);
            // The arrow points up while the panel is expanded and down while it is collapsed.
            expander.Collapse += layout => { expandArrow.SetImageResource(Resource.Drawable.expander_down); };
            expander.Expand += layout => { expandArrow.SetImageResource(Resource.Drawable.expander_up); };
            
            return _rootView;
        }

        private LinearLayout CreateProgressBarView(int marginInPx)
        {
            var progressBarView = new LinearLayout(Activity);
            progressBarView.Orientation = Orientation.Horizontal;
            // Uses AbsListView layout params because this view becomes a list footer.
            progressBarView.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            _progressBar = new ProgressBar(Activity);
            // Visible from the start, so the spinner shows until the first load hides it.
            _progressBar.Visibility = ViewStates.Visible;

            var progressBarParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            progressBarParams.Gravity = GravityFlags.Center;
            progressBarParams.BottomMargin = marginInPx;
            progressBarParams.TopMargin = marginInPx;
            progressBarParams.LeftMargin = marginInPx;
            progressBarParams.RightMargin = marginInPx;
            _progressBar.LayoutParameters = progressBarParams;
            progressBarView.AddView(_progressBar);

            return progressBarView;
        }

        /// <summary>
        /// Cancels and disposes both token sources, then sets them to null so the next resume
        /// starts fresh. A request still being awaited then ends in the OperationCanceledException
        /// catch if the service honours the token.
        /// </summary>
        public override void OnPause()
        {
            if (_cancellationTokenSource != null)
                {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
            if (_messageCancellationTokenSource != null)
            {
                _messageCancellationTokenSource.Cancel();
                _messageCancellationTokenSource.Dispose();
                _messageCancellationTokenSource = null;
            }


            // The base class is called only after both token sources have been released.
            base.OnPause();
        }
    }
}
