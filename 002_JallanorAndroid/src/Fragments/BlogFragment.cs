/*
 * Shows the latest blog entries in a list and reloads them each time the fragment resumes.
 * OnCreateView builds the views and a BlogAdapter. OnResume logs the screen to analytics and calls
 * LoadEntries. LoadEntries fetches entries through a new IBlogService, hands them to the adapter
 * and shows the empty text when there are none. LoadEntries and OnPause share one
 * CancellationTokenSource field, so pausing cancels a fetch that is still running.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using TinyIoC;
using Jallanor.Android.Adapters;
using Jallanor.Data.Services;

namespace Jallanor.Android.Fragments
{
    /// <summary>
    /// Blog & Videos: the latest blog entries; a tap opens the entry (BlogAdapter handles it).
    /// </summary>
    public class BlogFragment : Fragment
    {
        private BlogAdapter _adapter;
        private ProgressBar _progressBar;
        private TextView _emptyView;
        /// <summary>
        /// Non-null only while a fetch is running; it is reset to null when the fetch completes or
        /// the fragment pauses.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var rootView = inflater.Inflate(Resource.Layout.Blog, container, false);
            _progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
            _emptyView = rootView.FindViewById<TextView>(Resource.Id.EmptyBlogView);

            _adapter = new BlogAdapter(Activity);
            rootView.FindViewById<ListView>(Resource.Id.BlogEntryList).Adapter = _adapter;

            return rootView;
        }

        public override async void OnResume()
        {
            base.OnResume();
            GoogleAnalyticsHelper.Instance.OpenedScreen(Activity, "Blog", nameof(BlogFragment));
            await LoadEntries();
        }

        /// <summary>
        /// A newer load cancels an earlier one; a cancelled load returns silently.
        /// </summary>
        private async Task LoadEntries()
        {
            using (var service = TinyIoCContainer.Current.Resolve<IBlogService>())
            {
                try
                {
                    // Cancels a fetch still running from an earlier resume before this one starts.
                    _cancellationTokenSource?.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                    _progressBar.Visibility = ViewStates.Visible;

                    var entries = (await service.GetBlogEntries(_cancellationTokenSource.Token)).ToList();
                    // Cleared right after the fetch, so OnPause has nothing left to cancel.
                    _cancellationTokenSource = null;

                    _adapter.SetEntries(entries);
                    // Shows the empty text only for a zero-length result, e.g. 0 entries shows the
                    // message and 3 entries hide it.
                    _emptyView.Visibility = entries.Any() ? ViewStates.Gone : ViewStates.Visible;
                    _progressBar.Visibility = ViewStates.Gone;
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                    // Any other failure hides the spinner and leaves the adapter holding whatever
                    // entries it already had.
                    _progressBar.Visibility = ViewStates.Gone;
                    Toast.MakeText(Activity, "Unable to retrieve the blog. Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        public override void OnPause()
        {
            // If the service observes the token, the pending fetch ends in LoadEntries' silent
            // OperationCanceledException branch.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
            base.OnPause();
        }
    }
}
