/*
 * Shows one conference's rounds as an expandable list of games and opens the game screen for a
 * tapped game. The conference arrives as JSON in the Conference extra. OnResume merges any
 * predictions returned from GameViewActivity into the tournament cached in SimpleStorage, then
 * rebuilds the rounds and hands them to RoundsAdapter. Android delivers OnActivityResult before
 * OnResume, so the game that OnActivityResult stores in _gameViewResult is applied by OnResume.
 * Group and child positions in a click map straight onto _conference.Rounds, because the adapter
 * receives the same list that InitializeRounds stores.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using PerpetualEngine.Storage;
using System.Linq;
using Newtonsoft.Json;
using Jallanor.Android.Adapters;
using Jallanor.Data.Models;
using Jallanor.Data.Services;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Android.Graphics;
using Android.Widget;
using System.Collections.Generic;

namespace Jallanor.Android.Activities
{
    [Activity(Label = "The Crowd's Line", Theme = "@style/Theme.Jallanor.V2", Icon = "@drawable/ic_launcher", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class RoundViewActivity : AppCompatActivity
    {
        /// <summary>
        /// The conference being shown. It is reloaded from the cached tournament after a merge, and
        /// InitializeRounds rewrites its Rounds.
        /// </summary>
        Conference _conference;
        RoundsAdapter _adapter;
        /// <summary>
        /// The game returned by GameViewActivity with an Ok result. It is held until OnResume
        /// merges it, and is null when nothing is pending.
        /// </summary>
        Game _gameViewResult;

        public App JallanorApp
        {
            get { return (App)Application; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.RoundView);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // The launching intent must carry the Conference extra as JSON.
            var conferenceJson = Intent.Extras.GetString("Conference");
            _conference = JsonConvert.DeserializeObject<Conference>(conferenceJson);

            _adapter = new RoundsAdapter(this);
            var listView = FindViewById<Controls.AnimatedExpandableListView>(Resource.Id.roundsList);
            listView.SetAdapter(_adapter);
            listView.ChildClick += ListViewOnChildClick;
            listView.GroupExpand += ListViewOnGroupExpand;
        }

        void ListViewOnGroupExpand(object sender, global::Android.Widget.ExpandableListView.GroupExpandEventArgs groupExpandEventArgs)
        {
            var listView = FindViewById<Controls.AnimatedExpandableListView>(Resource.Id.roundsList);

            // When the newly expanded group reports itself expanded, every other group is
            // collapsed, leaving a single round open.
            for (int i = 0; i < _adapter.GroupCount; i++)
            {
                if (i != groupExpandEventArgs.GroupPosition)
                {
                    if (listView.IsGroupExpanded(groupExpandEventArgs.GroupPosition))
                    {
                        listView.CollapseGroup(i);
                    }
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // If we have GameViewResult the user has made changes to game predictions
            // update the cached conferences with these changes.            
            if (_gameViewResult != null)
            {
                var storage = SimpleStorage.EditGroup("JallanorData");
                // The whole tournament is loaded, patched and written back. The game is found by
                // Id across the rounds of every conference.
                var tournament = JsonConvert.DeserializeObject<Tournament>(storage.Get("NCAABTournament"));
                var cachedGame =
                    tournament.Conferences.SelectMany(c => c.Rounds.SelectMany(r => r.Games))
                        .FirstOrDefault(game => game.Id == _gameViewResult.Id);
                if (cachedGame != null)
                {
                    cachedGame.Predictions = _gameViewResult.Predictions;
                    cachedGame.PredictionsSummary = _gameViewResult.PredictionsSummary;
                    // The result is cleared after the merge so the next resume does not apply it
                    // again.
                    _gameViewResult = null;
                    // The conference is reloaded from the patched tournament by matching both Id
                    // and Title, so the rebuilt list shows the new predictions.
                    _conference = tournament.Conferences.FirstOrDefault(c => c.Id == _conference.Id && c.Title == _conference.Title);
                    storage.Put("NCAABTournament", JsonConvert.SerializeObject(tournament));
                }
            }

            InitializeRounds();
            HideLoading();
        }

        private void ListViewOnChildClick(object sender, global::Android.Widget.ExpandableListView.ChildClickEventArgs childClickEventArgs) {
            // Both positions index the same filtered, sorted Rounds list that the adapter was
            // given, so ElementAt picks the tapped game.
            var game = _conference.Rounds.ElementAt(childClickEventArgs.GroupPosition).Games.ElementAt(childClickEventArgs.ChildPosition);
            var intent = new Intent(this, typeof(GameViewActivity));
            intent.PutExtra("League", _conference.Title);
            intent.PutExtra("Sport", "Basketball");
            intent.PutExtra("Game", JsonConvert.SerializeObject(game));
            intent.PutExtra("AdjustMax", true);
            // The request code must match the check in OnActivityResult.
            StartActivityForResult(intent, (int)ActivityTypes.GameView);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only Ok results from the game screen are kept. Other result codes leave any pending
            // result as it is.
            if (requestCode == (int)ActivityTypes.GameView && resultCode == Result.Ok)
            {
                _gameViewResult = JsonConvert.DeserializeObject<Game>(data.GetStringExtra("Game"));
            }
        }


        private void ShowLoading()
        {
            FindViewById<ProgressBar>(Resource.Id.roundsSpinner).Visibility = ViewStates.Visible;
            FindViewById<Controls.AnimatedExpandableListView>(Resource.Id.roundsList).Visibility = ViewStates.Gone;
        }

        private void HideLoading()
        {
            FindViewById<ProgressBar>(Resource.Id.roundsSpinner).Visibility = ViewStates.Gone;
            FindViewById<Controls.AnimatedExpandableListView>(Resource.Id.roundsList).Visibility = ViewStates.Visible;
        }

        private void InitializeRounds()
        {
            // Handle header conferences
            if (_conference.Id == -1)
            {
                // Order by date
                var gamesByDay = _conference.Rounds.SelectMany(r => r.Games)
                    .OrderBy(g => g.DateTime)
                    .GroupBy(g => g.DateTime.Date);
                // For example, three games spread over two calendar days give two rounds. Each
                // round is titled with its date and sorted by time, and all of them get Id 0 and
                // RoundNumber -1.
                var rounds = new List<ConferenceRound>();
                foreach (var grp in gamesByDay)
                {
                    var round = new ConferenceRound();
                    round.Id = 0;
                    round.RoundNumber = -1;
                    round.Title = grp.Key.ToString("MMMM dd, yyyy");
                    round.Games = grp.OrderBy(g => g.DateTime);
                    rounds.Add(round);
                }
                _conference.Rounds = rounds;
            }
            else
            {
                // Rounds with null or no games are dropped, so the list shows no empty groups.
                var rounds = _conference.Rounds.Where(round => round.Games != null && round.Games.Any()).ToList();
                foreach (var round in rounds)
                {
                    if (round.Games != null)
                    {
                        round.Games = round.Games.OrderBy(g => g.DateTime);
                    }
                }
                _conference.Rounds = rounds;
            }
            // This filter matches the rules used above, so the adapter's group positions line up
            // with _conference.Rounds.
            _adapter.SetRounds(_conference.Rounds.Where(r => r.Games != null && r.Games.Any()));
            _adapter.NotifyDataSetChanged();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    // Up closes the screen without setting a result.
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
