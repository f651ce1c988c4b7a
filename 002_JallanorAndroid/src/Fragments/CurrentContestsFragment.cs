/*
 * Shows the current contests in a list, filling it on every resume from the IContestService
 * resolved out of the TinyIoC container. OnCreateView builds the views and adapter that the later
 * methods assume exist. OnResume then starts LoadContests, which fills the adapter and switches
 * between the progress bar and the empty view. LoadContests and OnPause share one
 * CancellationTokenSource, so a fetch still running when the fragment pauses is cancelled rather
 * than left to update the screen.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using TinyIoC;
using Jallanor.Android.Activities;
using Jallanor.Android.Adapters;
using Jallanor.Data.Services;

namespace Jallanor.Android.Fragments
{
    /// <summary>
    /// The current contests; a tap opens the contest in ContestActivity.
    /// </summary>
    public class CurrentContestsFragment : TitledFragment
    {
        private ContestAdapter _adapter;
        private ProgressBar _progressBar;
        private TextView _emptyView;
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Casts the host activity's Application, so it needs the fragment to be attached, since
        /// Activity is null otherwise.
        /// </summary>
        public App JallanorApp => (App)Activity.Application;

        public CurrentContestsFragment() : base("CURRENT CONTESTS")
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var rootView = inflater.Inflate(Resource.Layout.Contests, container, false);
            _progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
            _emptyView = rootView.FindViewById<TextView>(Resource.Id.EmptyView);

            // The adapter and views are created here and read by LoadContests and the click
            // handler, so those must only run after OnCreateView.
            _adapter = new ContestAdapter(Activity);
            var listView = rootView.FindViewById<ListView>(Resource.Id.ContestList);
            listView.Adapter = _adapter;
            listView.ItemClick += ContestListOnItemClick;

            return rootView;
        }

        public override async void OnResume()
        {
            base.OnResume();
            GoogleAnalyticsHelper.Instance.OpenedScreen(Activity, "Contests", nameof(CurrentContestsFragment));
            // Runs on every resume, including the return from ContestActivity, so the list is
            // fetched again each time.
            await LoadContests();
        }

        /// <summary>
        /// A newer load cancels an earlier one; a cancelled load returns silently.
        /// </summary>
        private async Task LoadContests()
        {
            // The service is disposed only when the awaited call and the view updates have
            // finished.
            using (var service = TinyIoCContainer.Current.Resolve<IContestService>())
            {
                try
                {
                    _cancellationTokenSource?.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                    _progressBar.Visibility = ViewStates.Visible;

                    // The token comes from the field set just above; when OnPause or a newer load
                    // cancels it, the catch for OperationCanceledException below ends this load
                    // with no toast and no view changes.
                    var contests = (await service.GetContests(_cancellationTokenSource.Token, JallanorApp.ApiAccessToken)).ToList();
                    // Cleared on success so a later OnPause has nothing left to cancel.
                    _cancellationTokenSource = null;

                    _adapter.SetContests(contests);
                    // Zero contests shows the empty view; one or more hides it.
                    _emptyView.Visibility = contests.Any() ? ViewStates.Gone : ViewStates.Visible;
                    _progressBar.Visibility = ViewStates.Gone;
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                    // On failure the adapter keeps whatever rows it already had; only the spinner
                    // is hidden.
                    _progressBar.Visibility = ViewStates.Gone;
                    Toast.MakeText(Activity, "Unable to retrieve contests. Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        private void ContestListOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row position indexes the adapter directly.
            var contest = _adapter[e.Position];

            var intent = new Intent(Activity, typeof(ContestActivity));
            intent.PutExtra("Contest", JsonConvert.SerializeObject(contest));
            // Cast to long, so the receiver must read this extra as a long.
            intent.PutExtra("ContestId", (long)contest.Id);
            StartActivity(intent);
        }

        public override void OnPause()
        {
            // Nulled after cancelling so the next load starts with a fresh source.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
            base.OnPause();
        }
    }
}
