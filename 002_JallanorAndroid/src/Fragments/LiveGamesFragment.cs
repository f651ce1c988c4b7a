/*
 * Shows one league's game feed in a sticky-header list. NewInstance stores the league and the
 * PreventScroll flag in the Arguments bundle, and later reads use those values. OnCreateView
 * clears _loaded, and OnResume loads only while it is false. A resume after the game screen closes
 * therefore keeps the list, and OnActivityResult edits the matching item of _games in place.
 * LoadGames and OnPause share a CancellationTokenSource, so a fetch cut off by a pause leaves
 * _loaded false and is retried on the next resume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.refractored.components.stickylistheaders;
using Newtonsoft.Json;
using TinyIoC;
using Jallanor.Android.Adapters;
using Jallanor.Android.ViewModels;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using Fragment = Android.Support.V4.App.Fragment;

namespace Jallanor.Android.Fragments
{
    /// <summary>
    /// One league's games under past, live and upcoming headers. A tap opens the game screen,
    /// whose result updates the row. Unless PreventScroll is set, the list opens at the first game
    /// that is not over.
    /// </summary>
    public class LiveGamesFragment : Fragment
    {
        private StickyListHeadersListView _gamesList;
        private ProgressBar _progressBar;
        private TextView _emptyView;
        private LiveGamesAdapter _adapter;
        /// <summary>
        /// Starts empty, so a result that arrives before any load matches no game and is ignored.
        /// </summary>
        private List<ContestGame> _games = new List<ContestGame>();
        private bool _loaded;
        private CancellationTokenSource _cancellationTokenSource;

        public App JallanorApp => (App)Activity.Application;

        /// <summary>
        /// The league is stored as its int value in Arguments and cast back here; it needs the
        /// bundle that NewInstance builds.
        /// </summary>
        private GameLeague League => (GameLeague)Arguments.GetInt("League");

        public static LiveGamesFragment NewInstance(GameLeague league, bool preventScroll)
        {
            var arguments = new Bundle();
            arguments.PutInt("League", (int)league);
            arguments.PutBoolean("PreventScroll", preventScroll);

            return new LiveGamesFragment { Arguments = arguments };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var rootView = inflater.Inflate(Resource.Layout.LiveGames, container, false);
            _progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
            _emptyView = rootView.FindViewById<TextView>(Resource.Id.EmptyView);

            _adapter = new LiveGamesAdapter(Activity);
            _gamesList = rootView.FindViewById<StickyListHeadersListView>(Resource.Id.LiveGamesList);
            _gamesList.Adapter = _adapter;
            _gamesList.ItemClick += GamesListOnItemClick;

            // A new view loads the games once; returning from the game screen keeps the list and
            // applies the game screen's result instead.
            _loaded = false;

            return rootView;
        }

        public override async void OnResume()
        {
            base.OnResume();
            GoogleAnalyticsHelper.OpenedGameList(League);

            // False after a new view or after a load that was cancelled or failed, and true once a
            // load succeeds.
            if (!_loaded)
            {
                await LoadGames();
            }
        }

        /// <summary>
        /// Past games come first, then live ones, then upcoming ones, so that rows sharing a
        /// header sit together.
        /// </summary>
        private async Task LoadGames()
        {
            using (var service = TinyIoCContainer.Current.Resolve<IGameService>())
            {
                try
                {
                    _cancellationTokenSource?.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                    _progressBar.Visibility = ViewStates.Visible;

                    // Cancelling this token from OnPause ends the load in the
                    // OperationCanceledException catch, and _loaded stays false.
                    var games = await service.GetGameFeed(_cancellationTokenSource.Token, JallanorApp.ApiAccessToken, League);
                    _cancellationTokenSource = null;

                    var now = DateTime.Now;
                    // Example with now at 20:00: D (result, 12:00), A (result, 18:00), B (no
                    // result, 19:00) and C (no result, 21:00) become D, A, B, C. A game with no
                    // result whose start time has passed counts as live.
                    _games = games.Where(g => g.Result != null).OrderBy(g => g.ScheduledDateTime)
                        .Concat(games.Where(g => g.Result == null && g.ScheduledDateTime <= now).OrderBy(g => g.ScheduledDateTime))
                        .Concat(games.Where(g => g.Result == null && g.ScheduledDateTime > now).OrderBy(g => g.ScheduledDateTime))
                        .ToList();
                    _loaded = true;

                    _adapter.SetGames(_games);
                    // Called after SetGames so the list redraws with the new rows.
                    _adapter.NotifyDataSetChanged();
                    _emptyView.Visibility = _games.Any() ? ViewStates.Gone : ViewStates.Visible;
                    _progressBar.Visibility = ViewStates.Gone;

                    // The index of the first game with no result; in the example above that is B,
                    // at 2. A value of -1 means every game is over, and 0 means that game is
                    // already at the top, so neither scrolls.
                    var current = _games.FindIndex(g => g.Result == null);
                    if (current > 0 && !Arguments.GetBoolean("PreventScroll"))
                    {
                        _gamesList.SmoothScrollToPositionFromTop(current, 0);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                    _progressBar.Visibility = ViewStates.Gone;
                    Toast.MakeText(Activity, "Unable to retrieve games. Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        private void GamesListOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var intent = new Intent(Activity, typeof(GameViewNewActivity));
            // The game goes to the game screen as JSON.
            intent.PutExtra("Game", JsonConvert.SerializeObject(_adapter[e.Position]));
            // The request code is checked again in OnActivityResult.
            StartActivityForResult(intent, (int)ActivityTypes.GameView);
        }

        /// <summary>
        /// The game screen returns the user's prediction and the crowd's new line for the game.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Ignores other request codes, a cancelled or failed game screen, and a missing
            // intent.
            if (requestCode != (int)ActivityTypes.GameView || resultCode != Result.Ok || data == null)
            {
                return;
            }

            var json = data.GetStringExtra("GameViewResult");
            var result = json == null ? null : JsonConvert.DeserializeObject<GameViewResult>(json);
            // The game is matched by the prediction's GameId. The result is null when the extra is
            // missing, carries no prediction, or names a game not in the list.
            var game = result?.UserPrediction == null ? null : _games.FirstOrDefault(g => g.Id == result.UserPrediction.GameId);

            if (game != null)
            {
                game.UserPrediction = result.UserPrediction;
                // Keeps the old crowd line when the game screen sends none.
                game.CrowdsLine = result.UpdatedCrowdsLine ?? game.CrowdsLine;
                // The item was changed in place, so the adapter is only asked to redraw.
                _adapter.NotifyDataSetChanged();
            }
        }

        public override void OnPause()
        {
            // A cancelled load never sets _loaded, so the next OnResume loads again.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
            base.OnPause();
        }
    }
}
