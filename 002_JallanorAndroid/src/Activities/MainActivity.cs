/*
 * Hosts the main screen: a toolbar, a left navigation drawer whose thirteen rows map by position
 * to content fragments or a logout prompt, and one container that shows one fragment at a time.
 * OnCreate first restores the signed-in user from saved state, then builds the drawer and picks
 * the first fragment: Contests for a plain launch, or a screen chosen by the host of the launching
 * intent's data URI. A drawer click only records a pending fragment or activity through
 * SwapFragments or SwapActivity, and OnDrawerClosed carries it out once the drawer has closed. The
 * profile screen is started for a result, and a returned league switches straight to that league's
 * games fragment. Logout clears cached data, registrations and the in-memory user, then returns to
 * the splash screen.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Androidquery.Util;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Newtonsoft.Json;
using PerpetualEngine.Storage;
using Square.Picasso;
using Jallanor.Android.Adapters;
using Jallanor.Android.Fragments;
using Jallanor.Android.Helpers;
using Jallanor.Android.Utilities;
using Jallanor.Data.Models;
using Com.Mixpanel.Android.Mpmetrics;
using Jallanor.Data.Models.V2;
using Square.OkHttp;
using Java.IO;
using AndroidUri = Android.Net.Uri;

namespace Jallanor.Android.Activities
{
    /// <summary>
    /// Portrait-only activity whose drawer and toolbar fields are all assigned in OnCreate, so the
    /// later callbacks rely on OnCreate having run.
    /// </summary>
    [Activity(Label = "Fan Picks",
        Theme = "@style/Theme.Jallanor.V2",
        Icon = "@drawable/ic_launcher",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity
    {
        #region Members

        /// <summary>
        /// The layout that slides the drawer in and draws the scrim over the content.
        /// </summary>
        private DrawerLayout _drawerLayout;
        /// <summary>
        /// Its DrawerClosed event is what triggers OnDrawerClosed, so any pending swap happens only
        /// after the drawer has closed.
        /// </summary>
        private MyActionBarDrawerToggle _drawerToggle;
        private ListView _drawerList;
        /// <summary>
        /// The whole left panel, which includes the profile header and the list; CloseDrawer and
        /// IsDrawerOpen use this panel, not the list.
        /// </summary>
        private View _drawerPanel;

        /// <summary>
        /// League fragments are created lazily and cached, so each league is built once and then
        /// reused by drawer clicks and SwitchToLeagueFragment. The path that creates one first
        /// fixes its second NewInstance argument: false from the drawer, true from
        /// SwitchToLeagueFragment.
        /// </summary>
        private LiveGamesFragment _nbaFragment;
        private LiveGamesFragment _ncaamFragment;
        private LiveGamesFragment _cflFragment;
        private LiveGamesFragment _nflFragment;
        private LiveGamesFragment _ncaafFragment;
        private LiveGamesFragment _mlbFragment;
        private LiveGamesFragment _eplFragment;
        /// <summary>
        /// Cached like the league fragments, but the deep-link branches in OnCreate assign new
        /// instances directly.
        /// </summary>
        private CurrentContestsFragment _contestsFragment;
        private LeaderboardFragment _leaderboardFragment;
        private ScoringFragment _scoringFragment;
        private BlogFragment _blogFragment;
        private HelpFragment _helpFragment;

        /// <summary>
        /// Pending action for the next drawer close. SwapFragments and SwapActivity set one flag
        /// and clear the other, so at most one is true. OnDrawerClosed consumes it.
        /// </summary>
        private bool _shouldSwapFragment;
        private bool _shouldSwapActivity;

        /// <summary>
        /// Targets of the pending action, read only by OnDrawerClosed.
        /// </summary>
        private global::Android.Support.V4.App.Fragment _nextFragment;
        private Intent _nextIntent;
        /// <summary>
        /// Used for every UserProfileActivity launch; OnActivityResult acts only on results
        /// carrying this code.
        /// </summary>
        private const int ProfileActivityRequestCode = 100;

        #endregion

        #region Properties

        public App JallanorApp
        {
            // Direct cast, so this throws if the process Application is not an App.
            get { return (App)Application; }
        }

        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            // The keys match those written by OnSaveInstanceState. If the user key is missing, the
            // App's current user and token are left as they are.
            if (bundle != null)
            {
                var json = bundle.GetString("JallanorApp.User");

                if (json != null)
                {
                    var accessToken = bundle.GetString("JallanorApp.ApiAccessToken");

                    // A null user is saved as the JSON text "null", which deserializes back to
                    // null. OnResume then sends the app to the splash screen.
                    JallanorApp.User = JsonConvert.DeserializeObject<User>(json);
                    JallanorApp.ApiAccessToken = accessToken;
                }
            }

            // Must stay after the restore above; the base call recreates saved fragments, which
            // may read JallanorApp.User.
            base.OnCreate(bundle);

            SetProgressBarIndeterminateVisibility(false);
            SetContentView(Resource.Layout.ActivityMain);
            var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.my_awesome_toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(true);
            _drawerPanel = FindViewById(Resource.Id.LeftDrawerPanel);
            _drawerLayout = FindViewById<DrawerLayout>(Resource.Id.DrawerLayout);
            // Red, green and blue are 64 and alpha is 85 of 255, so the content behind an open
            // drawer is covered by grey at about one third opacity.
            _drawerLayout.SetScrimColor(new Color(64, 64, 64, 85));

            // Setup drawer toggle
            _drawerToggle = new MyActionBarDrawerToggle(
                this,
                _drawerLayout,
                toolbar,
                0,
                0);

            // The options menu is rebuilt each time the drawer opens or closes.
            _drawerToggle.DrawerOpened += (o, args) =>
            {
                InvalidateOptionsMenu();
            };

            _drawerToggle.DrawerClosed += (o, args) =>
            {
                InvalidateOptionsMenu();
                // Runs after the menu refresh, and performs whatever SwapFragments or SwapActivity
                // queued.
                OnDrawerClosed();
            };

            // Get the drawer list view
            _drawerList = FindViewById<ListView>(Resource.Id.LeftDrawer);
            // The handler indexes the adapter rows below by position: 0 Blog & Videos, 1 Contests,
            // 2 NFL, 3 NCAAF, 4 NBA, 5 NCAAM, 6 CFL, 7 MLB, 8 EPL, 9 Leaderboard, 10 Scoring, 11
            // Help, 12 Logout. SwitchToLeagueFragment and the deep-link branches use the same
            // numbers, so reordering rows means changing all of them.
            _drawerList.ItemClick += DrawerListOnItemClick;

            // Create the list adapter        
            _drawerList.Adapter =
                new IconTextAdapter(
                    this,
                    Resource.Layout.ListViewRowIconAndText,
                    Resource.Id.IconTextRowTextView,
                    Resource.Id.IconTextRowImageView,
                    new List<Tuple<string, int>>
                    {
                        new Tuple<string, int>("Blog & Videos", Resource.Drawable.ic_newspaper),
                        new Tuple<string, int>("Contests", Resource.Drawable.ic_trophy),
                        new Tuple<string, int>("NFL", Resource.Drawable.nfl_generic),
                        new Tuple<string, int>("NCAAF", Resource.Drawable.ncaaf_generic),
                        new Tuple<string, int>("NBA", Resource.Drawable.nba),
                        new Tuple<string, int>("NCAAM", Resource.Drawable.ncaab),
                        new Tuple<string, int>("CFL", Resource.Drawable.cfl_generic),
                        new Tuple<string, int>("MLB", Resource.Drawable.mlb),
                        new Tuple<string, int>("EPL", Resource.Drawable.epl_generic),
                        new Tuple<string, int>("Leaderboard", Resource.Drawable.podium),
                        new Tuple<string, int>("Scoring", Resource.Drawable.ic_chart),
                        new Tuple<string, int>("Help", Resource.Drawable.QuestionMark),
                        new Tuple<string, int>("Logout", Resource.Drawable.logout),
                    });

            // Set the drawer toggle as the DrawerListener
            _drawerLayout.SetDrawerListener(_drawerToggle);

            // Setup click handler for the profile thing...
            var profileContainer = FindViewById<LinearLayout>(Resource.Id.ProfileContainer);
            // Tapping the profile header queues the profile activity rather than a fragment.
            profileContainer.Click += DrawerProfileClicked;

            // Clear the check of the first row
            _drawerList.SetItemChecked(0, false);

            // The deep-link URI that launched the activity; its Host picks the first screen.
            var data = Intent.Data;

            // Plain launch opens Contests and highlights its row.
            if (data == null)
            {
                // On a new activity the field is still null, so a new Contests fragment is created
                // here.
                _contestsFragment = _contestsFragment ?? new CurrentContestsFragment();

                SupportFragmentManager.BeginTransaction()
                    .Add(Resource.Id.MainContainer, _contestsFragment)
                    .Commit();

                // Row 1 is Contests in the drawer list.
                _drawerList.SetItemChecked(1, true);
            }
            else
            {
                // A host not listed below adds no fragment, leaving the container empty and no row
                // checked.
                switch (data.Host)
                {
                    case "profile":
                        _contestsFragment = new CurrentContestsFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _contestsFragment)
                            .Commit();

                        // Contests is added underneath first, so closing the profile leaves
                        // Contests showing. Starting for a result lets the profile send back a
                        // league.
                        var profileIntent = new Intent(this, typeof(UserProfileActivity));
                        StartActivityForResult(profileIntent, ProfileActivityRequestCode);

                        _drawerList.SetItemChecked(0, false);
                        break;
                    case "games":
                        // With no numeric last path segment the link falls back to NFL; a number
                        // is taken as the GameLeague value.
                        var league = GameLeague.NFL;

                        int leagueValue;
                        // Example: a last segment of "abc" fails to parse, so NFL stays and row 2
                        // is checked. A numeric segment is cast as-is, and any value not matched
                        // in SwitchToLeagueFragment falls through to its NFL branch.
                        if (int.TryParse(data.LastPathSegment, out leagueValue))
                        {
                            league = (GameLeague)leagueValue;
                        }

                        SwitchToLeagueFragment(league);
                        break;
                    case "external":
                        _contestsFragment = new CurrentContestsFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _contestsFragment)
                            .Commit();

                        _drawerList.SetItemChecked(1, true);

                        // The URL comes from an intent extra, not from the URI. When it is missing
                        // or blank, no dialog appears and only Contests is shown.
                        var urlString = Intent.GetStringExtra("ExternalUrl") ?? string.Empty;

                        if (!string.IsNullOrWhiteSpace(urlString))
                        {
                            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(this);
                            builder.SetTitle(Intent.GetStringExtra("Title") ?? "Fan Picks");
                            builder.SetMessage(Intent.GetStringExtra("Message") ?? "");

                            // "Go" parses the stored URL and fires ACTION_VIEW, so the system
                            // picks the app that opens it.
                            builder.SetPositiveButton("Go", (o, args) =>
                            {
                                var uri = AndroidUri.Parse(urlString);

                                // Launch Browser
                                var intent = new Intent(Intent.ActionView, uri);
                                StartActivity(intent);
                            });

                            builder.SetNegativeButton("Dismiss", (o, args) => { });
                            // Not cancelable, so Back or a tap outside cannot dismiss it; the user
                            // must choose Go or Dismiss.
                            builder.SetCancelable(false);

                            builder.Show();
                        }
                        break;
                    case "contest":
                        _contestsFragment = new CurrentContestsFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _contestsFragment)
                            .Commit();

                        _drawerList.SetItemChecked(1, true);
                        break;
                    case "leaderboard":
                        _leaderboardFragment = new LeaderboardFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _leaderboardFragment)
                            .Commit();

                        // Rows 9, 10, 0 and 11 in these branches are the Leaderboard, Scoring,
                        // Blog & Videos and Help positions in the drawer list.
                        _drawerList.SetItemChecked(9, true);
                        break;
                    case "scoring":
                        _scoringFragment = new ScoringFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _scoringFragment)
                            .Commit();

                        _drawerList.SetItemChecked(10, true);
                        break;
                    case "news":
                        _blogFragment = new BlogFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _blogFragment)
                            .Commit();

                        _drawerList.SetItemChecked(0, true);
                        break;
                    case "help":
                        _helpFragment = new HelpFragment();

                        SupportFragmentManager.BeginTransaction()
                            .Add(Resource.Id.MainContainer, _helpFragment)
                            .Commit();

                        _drawerList.SetItemChecked(11, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every return to the activity, including after the profile closes, so the avatar
        /// and name reflect the current App.User.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // If we dont have a user, invalidate and reload into splash
            if (JallanorApp.User == null)
            {
                var intent = new Intent(this, typeof(SplashActivity));
                // ClearTop with NewTask starts the splash as a fresh task entry and removes
                // activities above it.
                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                StartActivity(intent);
                // Returning here matters: the binding below dereferences JallanorApp.User.
                return;
            }

            var imgAvatar = FindViewById<ImageView>(Resource.Id.ProfileImageView);

            // A null or empty avatar URL uses the bundled icon without a network load.
            if (string.IsNullOrEmpty(JallanorApp.User.Avatar))
            {
                imgAvatar.SetImageResource(Resource.Drawable.ic_user);
            }
            else
            {
                // Picasso shows ic_user while loading and on failure, crops the image to a circle,
                // and sizes it to the ImageView's bounds.
                Picasso
                    .With(this)
                    .Load(JallanorApp.User.Avatar)
                    .Placeholder(Resource.Drawable.ic_user)
                    .Error(Resource.Drawable.ic_user)
                    .Transform(new CircleTransformation())
                    .Fit()
                    .CenterCrop()
                    .Into(imgAvatar);
            }

            var txtName = FindViewById<TextView>(Resource.Id.ProfileTextView);
            txtName.Text = JallanorApp.User.Username;
        }

        /// <summary>
        /// The profile launch is deferred like a fragment swap. It starts from OnDrawerClosed after
        /// CloseDrawer below finishes, and it uses ProfileActivityRequestCode so a returned league
        /// is handled.
        /// </summary>
        private void DrawerProfileClicked(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(UserProfileActivity));

            SwapActivity(intent);

            // Select the first location
            _drawerList.SetItemChecked(0, true);

            // Close the drawer
            _drawerLayout.CloseDrawer(_drawerPanel);
        }

        /// <summary>
        /// Each content row reuses or creates its cached fragment, and queues it only when it is
        /// not already visible. Tapping the row of the screen already shown just closes the drawer.
        /// After the switch the clicked row is checked and the drawer closed; that close fires
        /// DrawerClosed, which makes OnDrawerClosed run the queued swap.
        /// </summary>
        private void DrawerListOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            switch (itemClickEventArgs.Position)
            {
                case 0: // Blog
                    _blogFragment = _blogFragment ?? new BlogFragment();

                    if (!_blogFragment.IsVisible)
                    {
                        SwapFragments(_blogFragment);
                    }
                    break;
                case 1: // Contests
                    _contestsFragment = _contestsFragment ?? new CurrentContestsFragment();

                    if (!_contestsFragment.IsVisible)
                    {
                        SwapFragments(_contestsFragment);
                    }
                    break;
                case 2: // NFL
                    // The second argument is false here; SwitchToLeagueFragment passes true.
                    // Whichever path creates a league fragment first decides the value for that
                    // cached instance.
                    _nflFragment = _nflFragment ?? LiveGamesFragment.NewInstance(GameLeague.NFL, false);

                    if (!_nflFragment.IsVisible)
                    {
                        SwapFragments(_nflFragment);
                    }
                    break;
                case 3: // NCAAF
                    _ncaafFragment = _ncaafFragment ?? LiveGamesFragment.NewInstance(GameLeague.NCAAF, false);

                    if (!_ncaafFragment.IsVisible)
                    {
                        SwapFragments(_ncaafFragment);
                    }
                    break;
                case 4: // NBA
                    _nbaFragment = _nbaFragment ?? LiveGamesFragment.NewInstance(GameLeague.NBA, false);

                    if (!_nbaFragment.IsVisible)
                    {
                        SwapFragments(_nbaFragment);
                    }
                    break;
                case 5: // NCAAM
                    _ncaamFragment = _ncaamFragment ?? LiveGamesFragment.NewInstance(GameLeague.NCAAM, false);

                    if (!_ncaamFragment.IsVisible)
                    {
                        SwapFragments(_ncaamFragment);
                    }
                    break;
                case 6: // CFL
                    _cflFragment = _cflFragment ?? LiveGamesFragment.NewInstance(GameLeague.CFL, false);

                    if (!_cflFragment.IsVisible)
                    {
                        SwapFragments(_cflFragment);
                    }
                    break;
                case 7: // MLB
                    _mlbFragment = _mlbFragment ?? LiveGamesFragment.NewInstance(GameLeague.MLB, false);

                    if (!_mlbFragment.IsVisible)
                    {
                        SwapFragments(_mlbFragment);
                    }
                    break;
                case 8: // EPL
                    _eplFragment = _eplFragment ?? LiveGamesFragment.NewInstance(GameLeague.EPL, false);

                    if (!_eplFragment.IsVisible)
                    {
                        SwapFragments(_eplFragment);
                    }
                    break;
                case 9: // Leaderboard
                    _leaderboardFragment = _leaderboardFragment ?? new LeaderboardFragment();

                    if (!_leaderboardFragment.IsVisible)
                    {
                        SwapFragments(_leaderboardFragment);
                    }
                    break;
                case 10: // Scoring
                    _scoringFragment = _scoringFragment ?? new ScoringFragment();

                    if (!_scoringFragment.IsVisible)
                    {
                        SwapFragments(_scoringFragment);
                    }
                    break;
                case 11: // Help
                    _helpFragment = _helpFragment ?? new HelpFragment();

                    if (!_helpFragment.IsVisible)
                    {
                        SwapFragments(_helpFragment);
                    }
                    break;
                case 12: // Logout
                    // Logout only asks for confirmation here; nothing is cleared unless "Yes"
                    // calls Logout.
                    var builder = new global::Android.Support.V7.App.AlertDialog.Builder(this);
                    builder.SetMessage("Are you sure you want to logout?");
                    builder.SetPositiveButton("Yes", (o, args) =>
                    {
                        Logout();
                    });
                    builder.SetNegativeButton("No", (o, args) => { });
                    builder.SetCancelable(false);

                    builder.Show();

                    break;
            }

            // Highlight the selected row
            _drawerList.SetItemChecked(itemClickEventArgs.Position, true);

            // Close the drawer
            _drawerLayout.CloseDrawer(_drawerPanel);
        }

        /// <summary>
        /// Clears local caches and session state, unregisters the stored push ID, logs out of
        /// Facebook, then restarts at the splash screen. The order matters: the avatar invalidation
        /// reads User.Avatar, so it must come before User is set to null.
        /// </summary>
        private async void Logout()
        {
            // Clear stuff in our global stuff, in-mem and in preferences
            var storageGroup = SimpleStorage.EditGroup("JallanorData");

            // GCMRegistrationId is not among these keys; it is read below and deleted only when it
            // holds a value.
            storageGroup.Delete("UpcomingGames_Season6");
            storageGroup.Delete("UpcomingGames_Season7");
            storageGroup.Delete("UpcomingGames");
            storageGroup.Delete("Predictions");
            storageGroup.Delete("Notifications");
            storageGroup.Delete("Sports");
            storageGroup.Delete("Leaderboard");            
            storageGroup.Delete("ApiAccessToken");
            storageGroup.Delete("AccessTokenResult");
            storageGroup.Delete("UserProfilePerformance");
            storageGroup.Delete("UserProfileNewsItems");
            storageGroup.Delete("UserProfilePredictions");

            // Clear the AQuery Cache
            AQUtility.CleanCacheAsync(this);
            // Evicts the current avatar URL from Picasso's cache. It needs a non-null User, so it
            // has to precede the reset at the end.
            Picasso.With(this).Invalidate(JallanorApp.User.Avatar);          

            // UnRegister GCM
            var registrationId = storageGroup.Get("GCMRegistrationId", string.Empty);

            // The stored ID is deleted before the network call, so it is gone from storage
            // whatever the unregister call does.
            if (!string.IsNullOrEmpty(registrationId))
            {
                storageGroup.Delete("GCMRegistrationId");

                // A non-cancelable progress dialog blocks the screen while the unregister call is
                // awaited, and is dismissed once it completes.
                var dlg = new ProgressDialog(this, Resource.Style.DarkProgressDialog);
                dlg.SetTitle("Logging out");
                dlg.SetMessage("Please Wait");
                dlg.SetCancelable(false);
                dlg.Indeterminate = true;
                dlg.Show();

                var reg = new RegisterClient(this);
                await reg.UnregisterAsync(registrationId);
                dlg.Dismiss();
            }

            // Logout of FB
            if (Xamarin.Facebook.AccessToken.CurrentAccessToken != null)
            {
                // We really don't need to do anything here except
                // make sure all of our private storage gets whiped
                // clean so that we don't leak anything at all
                Xamarin.Facebook.Login.LoginManager.Instance.LogOut();
            }

            // Reset the api and user stuff
            JallanorApp.ApiAccessToken = null;
            // With User null, any MainActivity that resumes later redirects to the splash screen.
            JallanorApp.User = null;

            // Go back to the login screen
            var intent = new Intent(this, typeof(SplashActivity));
            // ClearTop with NewTask clears this task's activities above the splash, and Finish
            // below removes this screen as well.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            StartActivity(intent);

            // Kill this activity
            Finish();
        }

        /// <summary>
        /// Only records the target; no transaction runs until OnDrawerClosed. Calling it again
        /// before the close replaces the target, and it cancels any pending activity launch, so the
        /// last choice wins.
        /// </summary>
        private void SwapFragments(global::Android.Support.V4.App.Fragment fragment)
        {
            _shouldSwapActivity = false;
            _shouldSwapFragment = true;
            _nextFragment = fragment;
        }

        /// <summary>
        /// Mirror of SwapFragments: records an intent to start on the next drawer close and cancels
        /// any pending fragment swap.
        /// </summary>
        private void SwapActivity(Intent intent)
        {
            _shouldSwapFragment = false;
            _shouldSwapActivity = true;
            _nextIntent = intent;
        }

        /// <summary>
        /// Runs on every drawer close. When neither flag is set, as when the user swipes the drawer
        /// shut without choosing a row, it does nothing.
        /// </summary>
        private void OnDrawerClosed()
        {
            if (_shouldSwapFragment)
            {
                // Replace is added to the back stack, so Back returns to the previous screen
                // before it leaves the activity.
                SupportFragmentManager.BeginTransaction()
                    .AddToBackStack(null)
                    .SetTransition(global::Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                    .Replace(Resource.Id.MainContainer, _nextFragment)
                    .Commit();

                // Reset so a later close with no new click does not replace the fragment again.
                _shouldSwapFragment = false;
            }
            else if (_shouldSwapActivity)
            {
                // Cleared before launching so the same intent is not started twice.
                _shouldSwapActivity = false;

                StartActivityForResult(_nextIntent, ProfileActivityRequestCode);
            }
        }

        /// <summary>
        /// Handles only successful results with data from UserProfileActivity launches. A profile
        /// closed by Finish without a set result comes back canceled and changes nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == ProfileActivityRequestCode && resultCode == Result.Ok
                && data != null)
            {
                // The "League" extra is unboxed to int and cast to GameLeague. Example: data with
                // no "League" extra yields NFL, so the NFL fragment is shown and row 2 is checked.
                var league = (GameLeague)(int)(data.Extras.ContainsKey("League")
                    ? data.Extras.Get("League")
                    : (Java.Lang.Object)(int)GameLeague.NFL);

                SwitchToLeagueFragment(league);
            }
        }

        /// <summary>
        /// Shows a league fragment at once, without waiting for a drawer close and without checking
        /// visibility. It is used by the "games" deep link and by profile results.
        /// </summary>
        private void SwitchToLeagueFragment(GameLeague league)
        {
            LiveGamesFragment fragment;
            // Overwritten in every branch, so the initial 0 is never used.
            var clickedItemPosition = 0;

            if (league == GameLeague.NCAAF)
            {
                _ncaafFragment = _ncaafFragment ?? LiveGamesFragment.NewInstance(GameLeague.NCAAF, true);
                fragment = _ncaafFragment;
                clickedItemPosition = 3;
            }
            else if (league == GameLeague.NBA)
            {
                _nbaFragment = _nbaFragment ?? LiveGamesFragment.NewInstance(GameLeague.NBA, true);
                fragment = _nbaFragment;
                clickedItemPosition = 4;
            }
            else if (league == GameLeague.NCAAM)
            {
                _ncaamFragment = _ncaamFragment ?? LiveGamesFragment.NewInstance(GameLeague.NCAAM, true);
                fragment = _ncaamFragment;
                clickedItemPosition = 5;
            }
            else if (league == GameLeague.CFL)
            {
                _cflFragment = _cflFragment ?? LiveGamesFragment.NewInstance(GameLeague.CFL, true);
                fragment = _cflFragment;
                clickedItemPosition = 6;
            }
            else if (league == GameLeague.MLB)
            {
                _mlbFragment = _mlbFragment ?? LiveGamesFragment.NewInstance(GameLeague.MLB, true);
                fragment = _mlbFragment;
                clickedItemPosition = 7;
            }
            else if (league == GameLeague.EPL)
            {
                _eplFragment = _eplFragment ?? LiveGamesFragment.NewInstance(GameLeague.EPL, true);
                fragment = _eplFragment;
                clickedItemPosition = 8;
            }
            else
            {
                // NFL and any value not matched above end up here.
                _nflFragment = _nflFragment ?? LiveGamesFragment.NewInstance(GameLeague.NFL, true);
                fragment = _nflFragment;
                clickedItemPosition = 2;
            }

            // Writes into the cached fragment's existing argument bundle, so the flag stays set on
            // later drawer visits to this league.
            fragment.Arguments.PutBoolean("PreventScroll", true);
            SupportFragmentManager.BeginTransaction()
                .AddToBackStack(null)
                .SetTransition(global::Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                .Replace(Resource.Id.MainContainer, fragment)
                .Commit();

            // The row numbers in the branches above are the league positions in the drawer list.
            _drawerList.SetItemChecked(clickedItemPosition, true);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // Sync the toggle state after onRestoreInstanceState has occurred.
            if (_drawerToggle != null)
            {
                _drawerToggle.SyncState();
            }
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _drawerToggle.OnConfigurationChanged(newConfig);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle gets the first chance at menu items, such as the home button that opens
            // or closes the drawer; true means it consumed the item.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Back closes an open drawer first. Otherwise the default handling pops the fragment
            // back stack built by OnDrawerClosed and SwitchToLeagueFragment before it leaves the
            // activity.
            if (_drawerLayout.IsDrawerOpen(_drawerPanel))
            {
                _drawerLayout.CloseDrawer(_drawerPanel);
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override void OnDestroy()
        {
            // The AQuery cache is cleared only when this activity is the root of its task.
            if (IsTaskRoot)
            {
                AQUtility.CleanCacheAsync(this);
            }

            base.OnDestroy();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Pairs with the restore in OnCreate. A null User is written as "null" text, so the
            // user key is present even after logout.
            outState.PutString("JallanorApp.User", JsonConvert.SerializeObject(JallanorApp.User));
            outState.PutString("JallanorApp.ApiAccessToken", JallanorApp.ApiAccessToken);

            base.OnSaveInstanceState(outState);
        }
    }
}
