/*
 * Shows one contest: a header filled from the contest passed in the intent, and a pager of three
 * tab fragments whose views are bound by callbacks from this activity. OnCreate starts three
 * independent loads that share one cancellation source. Each load resolves a service, awaits its
 * answer and hands it to a callback that updates an adapter, the header or the prizes page. The
 * game screen's result replaces one game and recounts the user's predictions, and OnDestroy
 * cancels whatever is still loading. The user and API token travel through the saved state, so a
 * recreated screen still has them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Newtonsoft.Json;
using Square.Picasso;
using TinyIoC;
using Jallanor.Android.Adapters;
using Jallanor.Android.Fragments;
using Jallanor.Android.Helpers;
using Jallanor.Data.Models;
using Jallanor.Data.Services;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Jallanor.Android.Activities
{
    /// <summary>
    /// One contest (the "Contest" JSON and "ContestId" extras): its details and the user's
    /// standing on top, and tabs with its games, its leaderboard and its prizes and rules.
    /// </summary>
    [Activity(Label = "Contest",
        Theme = "@style/Theme.Jallanor.V2",
        Icon = "@drawable/ic_launcher",
        ScreenOrientation = ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class ContestActivity : AppCompatActivity
    {
        // ContestGamesAdapter starts the game screen with this request code.
        private const int GameViewRequestCode = (int)ActivityTypes.GameView;

        /// <summary>
        /// Starts as the contest from the intent; the details load replaces it, and ShowContest
        /// redraws from it.
        /// </summary>
        private Contest _contest;
        private int _contestId;
        /// <summary>
        /// The list the games adapter shows; the details load replaces it whole, and a game result
        /// replaces one element.
        /// </summary>
        private List<ContestGame> _games = new List<ContestGame>();
        /// <summary>
        /// Null until the prizes load succeeds; ShowPrizesAndRules draws nothing before then.
        /// </summary>
        private ContestPrizeRules _prizesAndRules;
        private ContestDetailViewHolder _details;
        private ContestGamesAdapter _gamesAdapter;
        private ContestLeaderboardAdapter _leaderboardAdapter;
        private ContestPageFragment _gamesPage;
        private ContestPageFragment _leaderboardPage;
        private ContestPageFragment _prizesRulesPage;
        /// <summary>
        /// Shared by the three loads. OnDestroy cancels it, so a request that honours the token
        /// ends with OperationCanceledException, which Load ignores.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// A cast, so it throws InvalidCastException if the process's Application is not App.
        /// </summary>
        public App JallanorApp => (App)Application;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // As in MainActivity, the user and token come back before the base call recreates the
            // tab fragments.
            if (savedInstanceState != null && savedInstanceState.GetString("JallanorApp.User") != null)
            {
                // Only the user string is checked; the token is read along with it and may be
                // null.
                JallanorApp.User = JsonConvert.DeserializeObject<User>(savedInstanceState.GetString("JallanorApp.User"));
                JallanorApp.ApiAccessToken = savedInstanceState.GetString("JallanorApp.ApiAccessToken");
            }

            base.OnCreate(savedInstanceState);

            // The Contest extra is required: its Id and Title are read right below.
            _contest = JsonConvert.DeserializeObject<Contest>(Intent.GetStringExtra("Contest"));
            // Falls back to the intent contest's Id when no ContestId extra was sent; the cast
            // narrows the long to int.
            _contestId = (int)Intent.GetLongExtra("ContestId", _contest.Id);

            SetContentView(Resource.Layout.ContestDetail);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = _contest.Title;

            _details = new ContestDetailViewHolder
            {
                Id = _contestId,
                BackgroundImage = FindViewById<ImageView>(Resource.Id.ContestImage),
                Dates = FindViewById<TextView>(Resource.Id.ContestDates),
                Type = FindViewById<TextView>(Resource.Id.ContestType),
                PromoText = FindViewById<TextView>(Resource.Id.ContestPromoText),
                Avatar = FindViewById<ImageView>(Resource.Id.Avatar),
                PredictionCount = FindViewById<TextView>(Resource.Id.PredictionCount),
                PredictionTotal = FindViewById<TextView>(Resource.Id.PredictionTotal),
                Rank = FindViewById<TextView>(Resource.Id.Rank),
                Points = FindViewById<TextView>(Resource.Id.Points),
                MoreInfo = FindViewById<ViewGroup>(Resource.Id.ContestMoreInfo),
                MoreInfoArrow = FindViewById<ImageView>(Resource.Id.ContestMoreInfoArrow),
                Container = FindViewById<ViewGroup>(Resource.Id.ContestDetailInfo),
                HowToPlay = FindViewById<TextView>(Resource.Id.Description)
            };
            _details.MoreInfo.Click += MoreInfoOnClick;
            // Draws the intent's contest at once. The user's standing appears now only if that
            // contest is already a DetailedContest; otherwise it appears after the details load.
            ShowContest(_contest);

            _gamesAdapter = new ContestGamesAdapter(this, _contest.Title);
            _leaderboardAdapter = new ContestLeaderboardAdapter(this);

            // Each bind callback runs whenever the pager creates that tab's view, so a recreated
            // view gets the same adapter back.
            _gamesPage = new ContestPageFragment("GAMES", Resource.Layout.ContestGames,
                view => view.FindViewById<ListView>(Resource.Id.GamesList).Adapter = _gamesAdapter);
            _leaderboardPage = new ContestPageFragment("LEADERBOARD", Resource.Layout.ContestLeaderboard,
                view => view.FindViewById<ListView>(Resource.Id.LeaderboardList).Adapter = _leaderboardAdapter);
            // ShowPrizesAndRules does nothing until the data exists, and LoadPrizesAndRules fills
            // a view that already exists, so the page is filled whichever comes first.
            _prizesRulesPage = new ContestPageFragment("PRIZES & RULES", Resource.Layout.ContestPrizesRules, ShowPrizesAndRules);

            var pager = FindViewById<ViewPager>(Resource.Id.ContestDetailPager);
            // The array order is the tab order: games, leaderboard, prizes and rules.
            pager.Adapter = new TitledFragmentPagerAdapter(SupportFragmentManager, new TitledFragment[] { _gamesPage, _leaderboardPage, _prizesRulesPage });
            FindViewById<TabPageIndicator>(Resource.Id.ContestDetailTabIndicator).SetViewPager(pager);

            GoogleAnalyticsHelper.OpenedContest(_contest);

            // Loaded once; the game screen's result updates a game in place.
            LoadDetailsAndGames();
            // Like the details load, these run side by side without being awaited. Each continues
            // on the UI thread after its request, so its callback may touch views.
            LoadLeaderboard();
            LoadPrizesAndRules();
        }

        protected override void OnResume()
        {
            base.OnResume();
            GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Contest", nameof(ContestActivity));

            // No user or no avatar URL shows the default icon without any network load.
            if (JallanorApp.User == null || string.IsNullOrEmpty(JallanorApp.User.Avatar))
            {
                _details.Avatar.SetImageResource(Resource.Drawable.ic_user);
            }
            else
            {
                // Runs on every resume, so a changed avatar shows on return. The same icon covers
                // loading and failure.
                Picasso.With(this)
                    .Load(JallanorApp.User.Avatar)
                    .Placeholder(Resource.Drawable.ic_user)
                    .Error(Resource.Drawable.ic_user)
                    .Transform(new CircleTransformation())
                    .Fit()
                    .CenterCrop()
                    .Into(_details.Avatar);
            }
        }

        /// <summary>
        /// Shows what a contest carries; a DetailedContest also carries the user's standing.
        /// </summary>
        private void ShowContest(Contest contest)
        {
            // In a custom format "/" becomes the current culture's date separator, so the text
            // follows the device locale.
            _details.Dates.Text = contest.StartDateTime.ToString("M/dd/yy") + " - " + contest.EndDateTime.ToString("M/dd/yy");
            _details.Type.Text = contest.FooterText;
            _details.HowToPlay.Text = contest.HowToPlay;

            var promoText = contest.GetPromoText();
            _details.PromoText.Text = promoText ?? string.Empty;
            // Hidden when the promo text is null or empty, so it takes no space.
            _details.PromoText.Visibility = string.IsNullOrEmpty(promoText) ? ViewStates.Gone : ViewStates.Visible;

            var placeholder = new ColorDrawable(Resources.GetColor(Resource.Color.lightish_blue));
            // The colour drawable stands in when there is no image URL and while Picasso loads or
            // after it fails.
            if (string.IsNullOrEmpty(contest.BackgroundImageUrl))
            {
                _details.BackgroundImage.SetImageDrawable(placeholder);
            }
            else
            {
                Picasso.With(this)
                    .Load(ImageHelper.GetResizedImage(this, contest.BackgroundImageUrl))
                    .Placeholder(placeholder)
                    .Error(placeholder)
                    .Fit()
                    .CenterCrop()
                    .Into(_details.BackgroundImage);
            }

            var details = contest as DetailedContest;
            // A plain Contest leaves these four fields as they were.
            if (details != null)
            {
                _details.PredictionCount.Text = details.UserPredictionCount.ToString(CultureInfo.InvariantCulture);
                _details.PredictionTotal.Text = details.GameCount.ToString(CultureInfo.InvariantCulture);
                // A rank of zero or less is shown as "-".
                _details.Rank.Text = details.UserRank > 0 ? details.UserRank.ToString(CultureInfo.InvariantCulture) : "-";
                _details.Points.Text = details.UserPoints.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void MoreInfoOnClick(object sender, EventArgs e)
        {
            // Anything but Visible, including Invisible, counts as closed, so the click opens the
            // panel.
            var opening = _details.Container.Visibility != ViewStates.Visible;

            _details.Container.Visibility = opening ? ViewStates.Visible : ViewStates.Gone;
            _details.MoreInfoArrow.SetImageResource(opening ? Resource.Drawable.expander_up : Resource.Drawable.expander_down);

            // Only opening is reported to analytics, not closing.
            if (opening)
            {
                GoogleAnalyticsHelper.OpenedContestMoreInfo(_contest);
            }
        }

        private async void LoadDetailsAndGames()
        {
            await Load("the contest",
                (service, token) => service.GetContestsDetailsAndGames(token, JallanorApp.ApiAccessToken, _contestId),
                detailGames =>
                {
                    // Without details, the intent's contest stays on screen.
                    if (detailGames.ContestDetails != null)
                    {
                        _contest = detailGames.ContestDetails;
                        ShowContest(_contest);
                    }

                    // Null games become an empty list. ToList gives the activity its own list,
                    // which OnActivityResult edits in place.
                    _games = (detailGames.Games ?? Enumerable.Empty<ContestGame>()).ToList();
                    _gamesAdapter.SetGames(_games);
                    _gamesAdapter.NotifyDataSetChanged();
                });
        }

        private async void LoadLeaderboard()
        {
            await Load("the leaderboard",
                (service, token) => service.GetLeaderboard(token, JallanorApp.ApiAccessToken, _contestId),
                leaderboard =>
                {
                    // A null user list shows an empty leaderboard.
                    _leaderboardAdapter.SetUsers(leaderboard.ContestUsers ?? Enumerable.Empty<ContestLeaderboardUser>());
                    _leaderboardAdapter.NotifyDataSetChanged();
                });
        }

        private async void LoadPrizesAndRules()
        {
            await Load("the prizes and rules",
                (service, token) => service.GetPrizesAndRules(token, JallanorApp.ApiAccessToken, _contestId),
                prizesAndRules =>
                {
                    _prizesAndRules = prizesAndRules;

                    // A page not created yet is filled when the pager creates it.
                    if (_prizesRulesPage.View != null)
                    {
                        ShowPrizesAndRules(_prizesRulesPage.View);
                    }
                });
        }

        /// <summary>
        /// Runs one request and hands its answer on; a failure shows a toast, and a request still
        /// running when the screen closes is cancelled.
        /// </summary>
        private async Task Load<TResult>(string what, Func<IContestService, CancellationToken, Task<TResult>> request, Action<TResult> show)
            where TResult : class
        {
            // One service per request, disposed when the request ends in any way, after show has
            // run.
            using (var service = TinyIoCContainer.Current.Resolve<IContestService>())
            {
                try
                {
                    var result = await request(service, _cancellationTokenSource.Token);

                    // A null answer is dropped without a toast.
                    if (result != null)
                    {
                        show(result);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                    // Also reached when show itself throws, since show runs inside the try. The
                    // what argument completes the text, e.g. "Unable to retrieve the leaderboard.
                    // Check your network connection."
                    Toast.MakeText(this, "Unable to retrieve " + what + ". Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Fills the prizes and rules page, once both it and the answer exist.
        /// </summary>
        private void ShowPrizesAndRules(View page)
        {
            if (_prizesAndRules == null)
            {
                return;
            }

            // Null prizes give an empty list; sorting by UserRank puts rank 1 first.
            var prizes = (_prizesAndRules.Prizes ?? Enumerable.Empty<ContestPrize>()).OrderBy(p => p.UserRank).ToList();
            var prizesContainer = page.FindViewById<LinearLayout>(Resource.Id.PrizesContainer);

            // The page can be filled twice, once when its view is created and once when the data
            // arrives, so old rows are removed first to avoid duplicates.
            while (prizesContainer.ChildCount > 0)
            {
                prizesContainer.RemoveView(prizesContainer.GetChildAt(0));
            }

            foreach (var prize in prizes)
            {
                // Inflated against the container for its layout parameters but not attached; it is
                // added explicitly below.
                var row = LayoutInflater.Inflate(Resource.Layout.ContestPrizeItem, prizesContainer, false);
                // For example, rank 2 with title "Hat" reads "2. Hat".
                row.FindViewById<TextView>(Resource.Id.Title).Text = prize.UserRank.ToString(CultureInfo.InvariantCulture) + ". " + prize.Title;
                row.FindViewById<TextView>(Resource.Id.Description).Text = prize.PrizeDescription;

                var image = row.FindViewById<ImageView>(Resource.Id.Image);
                if (string.IsNullOrEmpty(prize.ThumbnailImageUrl))
                {
                    // A prize with no thumbnail hides the image and loads nothing.
                    image.Visibility = ViewStates.Gone;
                }
                else
                {
                    Picasso.With(this).Load(prize.ThumbnailImageUrl).Into(image);
                }

                prizesContainer.AddView(row);
            }

            // The empty label shows only when there are no prizes.
            page.FindViewById(Resource.Id.PrizesEmpty).Visibility = prizes.Any() ? ViewStates.Gone : ViewStates.Visible;

            var rules = _prizesAndRules.Rules;
            page.FindViewById<TextView>(Resource.Id.Rules).Text = rules ?? string.Empty;
            // Whitespace-only rules count as empty for the label, though the text is still set.
            page.FindViewById(Resource.Id.RulesEmpty).Visibility = string.IsNullOrWhiteSpace(rules) ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// The game screen returns the whole game when it was opened for a contest.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Another request code, a non-Ok result, null data or a missing Game extra all leave
            // json null and end here.
            var json = requestCode == GameViewRequestCode && resultCode == Result.Ok ? data?.GetStringExtra("Game") : null;
            if (json == null)
            {
                return;
            }

            var game = JsonConvert.DeserializeObject<ContestGame>(json);
            // Games are matched by Id; a game that is not in the list is ignored.
            var index = _games.FindIndex(g => g.Id == game.Id);
            if (index >= 0)
            {
                _games[index] = game;
                _gamesAdapter.SetGames(_games);
                _gamesAdapter.NotifyDataSetChanged();

                // The header's count of predicted games follows the rows.
                if (_contest is DetailedContest details)
                {
                    // Counts the games whose UserPrediction is set; for example, 3 of 10 predicted
                    // makes the header read 3.
                    details.UserPredictionCount = _games.Count(g => g.UserPrediction != null);
                    ShowContest(details);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                // Up finishes this screen and returns to whatever is below it, rather than
                // starting the parent activity.
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // Cancelled before the base call, so loads that honour the token stop instead of
            // updating a closing screen.
            _cancellationTokenSource.Cancel();
            base.OnDestroy();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // A null user is written as the JSON text "null". That text passes the check in
            // OnCreate and deserializes back to null.
            outState.PutString("JallanorApp.User", JsonConvert.SerializeObject(JallanorApp.User));
            outState.PutString("JallanorApp.ApiAccessToken", JallanorApp.ApiAccessToken);

            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// A tab that inflates its layout and lets the activity bind it each time its view is
        /// created.
        /// </summary>
        public class ContestPageFragment : TitledFragment
        {
            private readonly int _layout;
            /// <summary>
            /// Supplied by the activity. It captures the activity's adapters or ShowPrizesAndRules,
            /// so the page is bound with current state.
            /// </summary>
            private readonly Action<View> _bind;

            public ContestPageFragment(string title, int layout, Action<View> bind) : base(title)
            {
                _layout = layout;
                _bind = bind;
            }

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            {
                base.OnCreateView(inflater, container, savedInstanceState);

                var view = inflater.Inflate(_layout, container, false);
                // Runs on every view creation, e.g. after the pager has destroyed and recreated an
                // off-screen tab.
                _bind(view);
                return view;
            }
        }
    }
}
