/*
 * Lists the user's contest predictions in a sticky-header list. Every resume shows the list and
 * the progress bar, fills rows from JSON cached under UserProfilePredictions, and then starts an
 * API request without awaiting it. A non-empty API result is reordered: games without a result
 * come first, newest prediction time first, followed by finished games, newest scheduled time
 * first. That order is cached and shown. A null or empty result shows a prompt in the list's
 * header view instead of rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.refractored.components.stickylistheaders;
using Newtonsoft.Json;
using PerpetualEngine.Storage;
using TinyIoC;
using Jallanor.Android.Adapters;
using Jallanor.Android.Controls;
using Jallanor.Android.Helpers;
using Jallanor.Data.Models;
using Jallanor.Data.Services;

namespace Jallanor.Android.Fragments
{
    public class UserProfilePredictionsFragment : TitledFragment
    {
        /// <summary>
        /// Key in the shared "JallanorData" storage group. It holds the API result as JSON, already
        /// in display order.
        /// </summary>
        public const string UserProfilePredictions = "UserProfilePredictions";

        private ViewGroup _rootView;
        private ProgressBar _progressBar;
        private StickyListHeadersListView _predictionsList;
        private UserProfilePredictionsAdapter _predictionsAdapter;

        private ViewGroup _headerTextContainer;
        private TextView _headerTextView;
        private CancellationTokenSource _cancellationTokenSource;

        private App JallanorApp
        {
            get { return (App)Activity.Application; }
        }

        private readonly SimpleStorage Storage = SimpleStorage.EditGroup("JallanorData");

        public UserProfilePredictionsFragment() : base("PREDICTIONS") {}

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The adapter lives for the whole fragment, so a recreated view reattaches it with its
            // last games.
            _predictionsAdapter = new UserProfilePredictionsAdapter(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _rootView = (ViewGroup)inflater.Inflate(Resource.Layout.UserProfilePredictionsLayout, container, false);
            _progressBar = _rootView.FindViewById<ProgressBar>(Resource.Id.gamesProgressBar);
            // The header is inflated against _rootView without being attached to it. It then gets
            // AbsListView parameters, which views added as list headers take.
            _headerTextContainer = inflater.Inflate(Resource.Layout.PredictionsHeaderTextLayout, _rootView, false) as ViewGroup;
            _headerTextContainer.LayoutParameters = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);
            _headerTextView = _headerTextContainer.FindViewById<TextView>(Resource.Id.header);
			_headerTextView.SetTextColor(Color.Argb(255, 40, 40, 40));

			_predictionsList = _rootView.FindViewById<StickyListHeadersListView>(Resource.Id.predictionsListView);
            // The header is added before the adapter is set, which older list implementations
            // require.
            _predictionsList.AddHeaderView(_headerTextContainer);
            _predictionsList.Divider = null;
            _predictionsList.Adapter = _predictionsAdapter;

            return _rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so returning to this page reads the cache again and requests
            // the API again.
            FetchPredictions();
        }

        private void FetchPredictions()
        {
            ShowGamesList();
            ShowProgress();
            FetchPredictionsFromCache();
            // Not awaited: control returns at the service await, leaving the cached rows on screen
            // until the response arrives.
            FetchPredictionsFromApi();
        }

        private void FetchPredictionsFromCache()
        {
            var predictionsJson = Storage.Get(UserProfilePredictions);
            if (predictionsJson != null)
            {
                var predictions = JsonConvert.DeserializeObject<IEnumerable<ContestGame>>(predictionsJson);
                PopulatePredictionsList(predictions);
            }
        }

        /// <summary>
        /// async void called without await. A newer call cancels the previous request, and a
        /// cancelled request returns silently. Other failures hide the progress bar.
        /// </summary>
        private async void FetchPredictionsFromApi()
        {
            using (var service = TinyIoCContainer.Current.Resolve<IPredictionService>())
            {
                try
                {
                    if (_cancellationTokenSource != null)
                    {
                        _cancellationTokenSource.Cancel();
                    }
                    _cancellationTokenSource = new CancellationTokenSource();

                    var predictions = await service.GetUserProfilePredictions(_cancellationTokenSource.Token, JallanorApp.ApiAccessToken);
                    if (predictions != null && predictions.Any())
                    {
                        // Open games predicted at 10:00 and 12:00, plus finished games scheduled
                        // on day 1 and day 3, come out as 12:00, 10:00, day 3, day 1.
                        var result = predictions.Where(p => p.Result == null)
                                                .OrderByDescending(p => p.UserPrediction.PredictedDateTime).ToList();

                        var scores = predictions.Where(p => p.Result != null)
                                                .OrderByDescending(p => p.ScheduledDateTime);
                        result.AddRange(scores);

                        predictions = result;
                        // Because the cached JSON is stored sorted, FetchPredictionsFromCache
                        // shows it without reordering.
                        Storage.Put(UserProfilePredictions, JsonConvert.SerializeObject(predictions));
                    }

                    // A null or empty response still replaces the rows on screen, while the cache
                    // keeps the last non-empty list.
                    PopulatePredictionsList(predictions);
                    HideProgress();
                }
                catch (OperationCanceledException)
                {
                    // A cancelled request leaves the progress bar showing. The newer request that
                    // cancelled it hides the bar when it completes or fails.
                    return;
                }
                catch (Exception)
                {
                    HideProgress();
                    // The fragment may have left its activity while the request ran.
                    if (Activity != null)
                    {
                        Toast.MakeText(Activity, "Unable to retrieve predictions. Check your network connection.", ToastLength.Short).Show();
                    }
                }
            }
        }

        public void PopulatePredictionsList(IEnumerable<ContestGame> predictions)
        {
            // Null and empty both show the prompt in the header. Otherwise only the text view is
            // hidden, while its container stays in the list.
            if (predictions == null || !predictions.Any())
            {
                _headerTextView.Text = "YOU DO NOT HAVE ANY PREDICTIONS YET. PREDICT NOW!";
                _headerTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                _headerTextView.Visibility = ViewStates.Gone;
            }

            _predictionsAdapter.SetGames(predictions);
            _predictionsAdapter.NotifyDataSetChanged();
        }

        public void HideProgress()
        {
            _progressBar.Visibility = ViewStates.Gone;
        }

        public void ShowProgress()
        {
            _progressBar.Visibility = ViewStates.Visible;
        }

        public void HideGamesList()
        {
            _predictionsList.Visibility = ViewStates.Gone;
        }

        public void ShowGamesList()
        {
            _predictionsList.Visibility = ViewStates.Visible;
        }
    }
}
