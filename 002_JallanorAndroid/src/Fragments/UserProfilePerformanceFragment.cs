/*
 * Shows the signed-in user's performance: prediction count, win percentage with a trend arrow, one
 * statistics page per league, a list of news events, and an avatar the user can sync or replace.
 * Each OnResume attaches click handlers, loads the avatar images, then awaits the profile fetch
 * and after it the news fetch. Each fetch first fills the views from JSON cached in the shared
 * SimpleStorage group, then replaces that with the API result and writes the result back. Every
 * request kind keeps its own CancellationTokenSource, which a newer request of the same kind
 * cancels, as does OnPause. A new photo goes through the system chooser and OnActivityResult to a
 * scaled PNG upload, followed by a cache-bypassing avatar reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidQuery;
using Newtonsoft.Json;
using PerpetualEngine.Storage;
using Square.Picasso;
using TinyIoC;
using Jallanor.Android.Controls;
using Jallanor.Android.Helpers;
using Jallanor.Data;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using DK.Ostebaronen.Droid.ViewPagerIndicator;

namespace Jallanor.Android.Fragments
{
    public class UserProfilePerformanceFragment : TitledFragment
    {
        /// <summary>
        /// Request code for the image chooser. OnActivityResult tells it apart from the two
        /// SharingHelper request codes by this value.
        /// </summary>
        private const int SELECT_PICTURE = 9992;

        /// <summary>
        /// Storage keys in the "JallanorData" group. The cached values are JSON of UserProfile and
        /// of the news event list.
        /// </summary>
        public const string UserProfilePerformance = "UserProfilePerformance";
        public const string UserProfileNewsItems = "UserProfileNewsItems";

        private ViewGroup _rootView;
        private DragTopLayout _dragLayout;
        private View _shareView;
        private PicassoLinearLayout _performanceView;
        private TextView _predictionsView, _winView, _usernameView;
        private ImageView _winArrow, _avatarBackgroundView;
        private ViewGroup _statisticsContainer;
        private ViewPager _statisticsPagerView;
        private CirclePageIndicator _statisticsIndicatorView;
        private ListView _newsListView;
        private ProgressBar _progressBar;

        private StatisticsPagerAdapter _statisticsAdapter;
        private UserProfileNewsAdapter _newsListAdapter;

        private TextView _newsHeaderTitle;
        private RelativeLayout _newsHeader;

        /// <summary>
        /// Tapping _avatar opens _avatarOverlay with _avatarChangeButton inside it. Tapping the
        /// overlay closes it again.
        /// </summary>
        private CircularImageView _avatar;
        private RelativeLayout _avatarOverlay;
        private Button _avatarChangeButton;
        
        /// <summary>
        /// Only a successful API response sets this field, never the cache. The share action and
        /// the avatar handlers read it, so it stays null until a profile request succeeds.
        /// </summary>
        private UserProfile _profile;
        /// <summary>
        /// There is one source per request kind, so a new profile, news or upload request cancels
        /// only its own predecessor. OnPause cancels, disposes and clears any source that has not
        /// already been cancelled.
        /// </summary>
        private CancellationTokenSource _newsCancellationTokenSource, _profileCancellationTokenSource, _uploadImageCancellationTokenSource;

        /// <summary>
        /// Casts the hosting activity's Application, so it only works while the fragment is
        /// attached.
        /// </summary>
        private App JallanorApp
        {
            get { return (App)Activity.Application; }
        }

        /// <summary>
        /// Shared group name: other screens that use "JallanorData" see these same keys.
        /// </summary>
        private readonly SimpleStorage Storage = SimpleStorage.EditGroup("JallanorData");

        public UserProfilePerformanceFragment() : base("PERFORMANCE") { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The adapters are created once per fragment rather than once per view. A recreated
            // view reattaches them with their last data, and the statistics pages are hosted by
            // the child fragment manager.
            _statisticsAdapter = new StatisticsPagerAdapter(ChildFragmentManager);
            _newsListAdapter = new UserProfileNewsAdapter(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _rootView = inflater.Inflate(Resource.Layout.UserProfilePerformanceLayout, container, false) as ViewGroup;
            
            _dragLayout = _rootView.FindViewById<DragTopLayout>(Resource.Id.container);
            _performanceView = _rootView.FindViewById<PicassoLinearLayout>(Resource.Id.performance_container);
            _predictionsView = _rootView.FindViewById<TextView>(Resource.Id.predictionsView);
            _winView = _rootView.FindViewById<TextView>(Resource.Id.winView);
            _winArrow = _rootView.FindViewById<ImageView>(Resource.Id.winArrow);
            _usernameView = _rootView.FindViewById<TextView>(Resource.Id.usernameView);
            _statisticsContainer = _rootView.FindViewById<ViewGroup>(Resource.Id.statistics_view_container);
            _statisticsPagerView = _rootView.FindViewById<ViewPager>(Resource.Id.statisticsView);
            // The pager uses the adapter from OnCreate, and the dots indicator is bound to that
            // pager and reset to the first page.
            _statisticsPagerView.Adapter = _statisticsAdapter;
            _statisticsIndicatorView = _rootView.FindViewById<CirclePageIndicator>(Resource.Id.statisticsIndicatorView);
            _statisticsIndicatorView.SetViewPager(_statisticsPagerView);
            _statisticsIndicatorView.CurrentItem = 0;

            _progressBar = _rootView.FindViewById<ProgressBar>(Resource.Id.gamesProgressBar);

            // The news header is built in code: a RelativeLayout holding one bold TextView, whose
            // caption PopulateNewsItems later switches between the news title and the empty-state
            // text.
            _newsHeader = new RelativeLayout(Activity);
            // Views added as ListView headers take AbsListView layout parameters.
            _newsHeader.LayoutParameters = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);

            // Converts 4 dp to pixels for the device density. At density 2.0 this gives 8 px
            // margins on the left, top and right, and 4 px (padding / 2) at the bottom.
            var padding = (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Resources.DisplayMetrics));
            var tvParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
            tvParams.SetMargins(padding, padding, padding, padding / 2);
            _newsHeaderTitle = new TextView(Activity);
            _newsHeaderTitle.Text = "LATEST NEWS";
            _newsHeaderTitle.TextSize = 12f;
            _newsHeaderTitle.SetTypeface(null, TypefaceStyle.Bold);
            _newsHeaderTitle.SetTextColor(Color.Argb(255, 40, 40, 40));
            _newsHeaderTitle.LayoutParameters = tvParams;
            _newsHeader.AddView(_newsHeaderTitle);

            _newsListView = _rootView.FindViewById<ListView>(Resource.Id.newsListView);
            // The header is added before the adapter is set, which older Android versions require
            // for ListView header views.
            _newsListView.AddHeaderView(_newsHeader);
            _newsListView.Adapter = _newsListAdapter;
            _newsListView.Divider = null;
            // On every scroll the drag-top layout's touch mode is set from what AttachUtil reports
            // for the news list.
            _newsListView.Scroll += (sender, e) => { _dragLayout.SetTouchMode(AttachUtil.isAdapterViewAttach(_newsListView)); };

            _shareView = _rootView.FindViewById(Resource.Id.shareView);

            _avatar = _rootView.FindViewById<CircularImageView>(Resource.Id.profileImage);
            _avatarOverlay = _rootView.FindViewById<RelativeLayout>(Resource.Id.profileImageOverlay);
            _avatarChangeButton = _rootView.FindViewById<Button>(Resource.Id.avatarChangeButton);
            _avatarBackgroundView = _rootView.FindViewById<ImageView>(Resource.Id.new_user_performance_background);

            return _rootView;
        }
        
        /// <summary>
        /// Captures the performance and statistics areas into one bitmap and shares it with
        /// _profile. A profile that was shown only from the cache leaves _profile null here.
        /// </summary>
        private void ShareUserProfile(object sender, EventArgs e)
        {
            var performanceView = _rootView.FindViewById<RelativeLayout>(Resource.Id.performance_content);
            var statisticsView = _rootView.FindViewById<FrameLayout>(Resource.Id.statistics_container);

            // The share button is hidden while the bitmap is drawn, so it is not captured, and it
            // is shown again right after.
            _shareView.Visibility = ViewStates.Gone;
            var file = SharingHelper.CreateBitmap(Activity, statisticsView, performanceView);
            SharingHelper.SharePerformance(this, _profile, file);
            _shareView.Visibility = ViewStates.Visible;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are added here and removed in OnPause, so every resume leaves exactly one
            // of each attached.
            _shareView.Click += ShareUserProfile;
            _avatar.Click += _avatar_Click;
            _avatarOverlay.Click += _avatarOverlay_Click;
            _avatarChangeButton.Click += _avatarChangeButton_Click;
            // The photo overlay always starts closed after a resume.
            _avatarOverlay.Visibility = ViewStates.Gone;

            if (_usernameView.Text != JallanorApp.User.Username)
            {
                _usernameView.Text = JallanorApp.User.Username;
            }

            // The avatar is loaded twice. It is cropped into a circle for the profile image,
            // falling back to the default avatar, and blurred with radius 10 for the header
            // background, where a news-background colour shows while it loads.
            Picasso.With(Activity)
                .Load(JallanorApp.User.Avatar)
                .Placeholder(Resource.Drawable.acc_default_avatar)
                .Error(Resource.Drawable.acc_default_avatar)
                .Transform(new CircleTransformation())
                .Fit()
                .CenterCrop()
                .Into(_avatar);

            Picasso.With(Activity)
                .Load(JallanorApp.User.Avatar)
                .Placeholder(new ColorDrawable(Resources.GetColor(Resource.Color.jallanor_background_color_news)))
                .Transform(new BlurTransformation(Activity, 10))
                .Fit()
                .CenterCrop()
                .Into(_avatarBackgroundView);

            // Performance is awaited before news, so news starts only after the profile request
            // finishes or fails. A pause while either loads stops here; the next resume starts
            // again.
            await FetchPerformance();
            // IsResumed is false once OnPause has run. Returning here skips the news fetch and the
            // final background reload.
            if (!IsResumed)
            {
                return;
            }
            await FetchNewsItems();
            if (!IsResumed)
            {
                return;
            }

            // The background is invalidated and the blurred avatar is requested again only when
            // both fetches finish while the fragment is still resumed.
            _avatarBackgroundView.Invalidate();

            Picasso.With(Activity)
                .Load(JallanorApp.User.Avatar)
                .Placeholder(new ColorDrawable(Resources.GetColor(Resource.Color.jallanor_background_color_news)))
                .Transform(new BlurTransformation(Activity, 10))
                .Fit()
                .CenterCrop()
                .Into(_avatarBackgroundView);
        }

        /// <summary>
        /// The cache fills the views at once. The API call then overwrites them only if it returns
        /// a profile.
        /// </summary>
        private async Task FetchPerformance()
        {
            FetchPerformanceFromCache();
            await FetchPerformanceFromApi();
        }

        private void FetchPerformanceFromCache()
        {
            // A missing key, or JSON that deserializes to null, leaves the views as they were.
            var performanceJson = Storage.Get(UserProfilePerformance);
            if (performanceJson != null)
            {
                var performance = JsonConvert.DeserializeObject<UserProfile>(performanceJson);
                if (performance != null)
                {
                    PopulatePerformance(performance);
                }
            }
        }

        private async Task FetchPerformanceFromApi()
        {
            // The service is resolved for each call and disposed by the using block when the
            // request ends, whether it succeeds or fails.
            using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
            {
                try
                {
                    // Cancels a profile request that is still running before starting another, so
                    // only the newest one can update the views. If the service honours its token,
                    // the older call ends in the OperationCanceledException branch.
                    if (_profileCancellationTokenSource != null)
                    {
                        _profileCancellationTokenSource.Cancel();
                    }
                    _profileCancellationTokenSource = new CancellationTokenSource();

                    var profile = await service.GetUserProfile(_profileCancellationTokenSource.Token, JallanorApp.ApiAccessToken);
                    // Only a non-null profile updates _profile, the cache and the views.
                    if (profile != null)
                    {
                        _profile = profile;
                        Storage.Put(UserProfilePerformance, JsonConvert.SerializeObject(profile));
                        PopulatePerformance(profile);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation comes from a newer request or from OnPause, so it is not
                    // reported to the user.
                    return;
                }
                catch (Exception)
                {
                    // On any other failure the cached figures stay on screen and only a short
                    // toast appears.
                    Toast.MakeText(Activity, "Unable to retrieve profile. Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        private void PopulatePerformance(UserProfile profile)
        {
            // "{0:n0}" groups thousands with no decimals, so 12345 shows as "12,345" in en-US.
            // "{0:0.0}" keeps one decimal, so 66.66 shows as "66.7".
            _predictionsView.Text = string.Format("{0:n0}", profile.PredictionCount);
            _winView.Text = string.Format("{0:0.0}", profile.WinPercent);

            // Any value other than an increase, unchanged included, shows the down arrow.
            if (profile.WinPercentIncreased)
            {
                _winArrow.SetImageResource(Resource.Drawable.icon_increase);
            }
            else
            {
                _winArrow.SetImageResource(Resource.Drawable.ic_won_down);
            }

            // Builds one StatisticsFragment page per league entry. Null or empty statistics hide
            // the whole statistics area, and the adapter keeps its previous pages.
            if (profile.LeagueStatistics != null && profile.LeagueStatistics.Any())
            {
                var fragments = new List<global::Android.Support.V4.App.Fragment>(profile.LeagueStatistics.Count());
                foreach (var leagueStats in profile.LeagueStatistics)
                {
                    fragments.Add(StatisticsFragment.NewInstance(leagueStats));
                }

                _statisticsAdapter.SetStatistics(fragments);
                // Both the adapter and the circle indicator are notified so the page count and the
                // dots match the new list.
                _statisticsAdapter.NotifyDataSetChanged();
                _statisticsIndicatorView.NotifyDataSetChanged();

                _statisticsContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                _statisticsContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The progress bar stays up until the API answers or fails.
        /// </summary>
        private async Task FetchNewsItems()
        {
            // The progress bar shows even while cached news is already on screen.
            ShowProgress();
            FetchNewsItemsFromCache();
            await FetchNewsItemsFromApi();
        }

        private void FetchNewsItemsFromCache()
        {
            var newsItemsJson = Storage.Get(UserProfileNewsItems);
            if (newsItemsJson != null)
            {
                // This file writes only non-empty lists under this key. A cached list is shown
                // without checking the API first.
                var newsItems = JsonConvert.DeserializeObject<IEnumerable<Event>>(newsItemsJson);
                PopulateNewsItems(newsItems);
            }
        }

        private async Task FetchNewsItemsFromApi()
        {
            using (var service = TinyIoCContainer.Current.Resolve<IEventService>())
            {
                try
                {
                    if (_newsCancellationTokenSource != null)
                    {
                        _newsCancellationTokenSource.Cancel();
                    }
                    _newsCancellationTokenSource = new CancellationTokenSource();

                    var news = await service.GetEvents(_newsCancellationTokenSource.Token, JallanorApp.ApiAccessToken);
                    // A null or empty response is not cached, so storage keeps the last non-empty
                    // news. It is still passed on below, which replaces the list on screen with
                    // the empty-state caption.
                    if (news != null && news.Any())
                    {
                        Storage.Put(UserProfileNewsItems, JsonConvert.SerializeObject(news));
                    }

                    PopulateNewsItems(news);
                    HideProgress();
                }
                catch (OperationCanceledException)
                {
                    // A cancelled request leaves the progress bar as it is. The next
                    // FetchNewsItems shows it again in any case.
                    return;
                }
                catch (Exception)
                {
                    HideProgress();
                    Toast.MakeText(Activity, "Unable to retrieve news. Check your network connection.", ToastLength.Short).Show();
                }
            }
        }

        private void PopulateNewsItems(IEnumerable<Event> newsItems)
        {
            // Null and empty both centre the empty-state caption. The adapter still receives the
            // value as given, null included.
            if (newsItems == null || !newsItems.Any())
            {
                _newsHeaderTitle.Text = "NO RECENT NEWS AVAILABLE";
                _newsHeaderTitle.Gravity = GravityFlags.Center;
            }
            else
            {
                _newsHeaderTitle.Text = "LATEST NEWS";
                _newsHeaderTitle.Gravity = GravityFlags.Left;
            }

            _newsListAdapter.SetNews(newsItems);
            _newsListAdapter.NotifyDataSetChanged();
        }

        public void HideProgress()
        {
            _progressBar.Visibility = ViewStates.Gone;
        }

        public void ShowProgress()
        {
            _progressBar.Visibility = ViewStates.Visible;
        }

        public override void OnPause()
        {
            // These must match the subscriptions in OnResume exactly, or a handler would pile up
            // with each pause and resume cycle.
            _shareView.Click -= ShareUserProfile;
            _avatar.Click -= _avatar_Click;
            _avatarOverlay.Click -= _avatarOverlay_Click;
            _avatarChangeButton.Click -= _avatarChangeButton_Click;

            // Cancelling lets the pending awaits in the profile, news and upload paths end through
            // their cancellation handling if the services honour their tokens. Clearing each field
            // means the next fetch creates a fresh source instead of cancelling a disposed one.
            if (_profileCancellationTokenSource != null && !_profileCancellationTokenSource.IsCancellationRequested)
            {
                _profileCancellationTokenSource.Cancel();
                _profileCancellationTokenSource.Dispose();
                _profileCancellationTokenSource = null;
            }
            if (_newsCancellationTokenSource != null && !_newsCancellationTokenSource.IsCancellationRequested)
            {
                _newsCancellationTokenSource.Cancel();
                _newsCancellationTokenSource.Dispose();
                _newsCancellationTokenSource = null;
            }
            if (_uploadImageCancellationTokenSource != null && !_uploadImageCancellationTokenSource.IsCancellationRequested)
            {
                _uploadImageCancellationTokenSource.Cancel();
                _uploadImageCancellationTokenSource.Dispose();
                _uploadImageCancellationTokenSource = null;
            }

            base.OnPause();
        }

        private void _avatarChangeButton_Click(object sender, EventArgs e)
        {
            // For accounts whose source is Facebook the button reads SYNC PHOTO. It reloads the
            // picture while bypassing caches and closes the overlay without opening a picker.
            if (_profile.Source == AccountSource.Facebook)
            {
                HardRefreshProfilePicture();
                _avatarOverlay.Visibility = ViewStates.Gone;
                return;
            }

            // Other accounts get a chooser for any image type. Its result comes back to
            // OnActivityResult under SELECT_PICTURE.
            Intent intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(Intent.CreateChooser(intent, "Select Picture"), SELECT_PICTURE);
        }

        private void _avatarOverlay_Click(object sender, EventArgs e)
        {
            _avatarOverlay.Visibility = ViewStates.Gone;
        }

        private void _avatar_Click(object sender, EventArgs e)
        {
            // The overlay opens only once an API profile exists, because the button caption
            // depends on the account's Source.
            if (_profile != null)
            {
                if (_profile.Source == AccountSource.Facebook)
                {
                    _avatarChangeButton.Text = "SYNC PHOTO";
                }
                else
                {
                    _avatarChangeButton.Text = "EDIT PHOTO";
                }
                _avatarOverlay.Visibility = ViewStates.Visible;
            }
        }

        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Share results are tracked whatever the resultCode. A picked photo is uploaded only
            // when the chooser returns Ok, and data.Data is the chosen image's URI.
            if (requestCode == SharingHelper.SharePerformanceRequestCode)
            {
                JallanorApp.Mixpanel.Track("Shared User Performance", null);
            }
            else if (requestCode == SharingHelper.ShareNewsItemRequestCode)
            {
                JallanorApp.Mixpanel.Track("Shared News Item", null);
            }
            else if (requestCode == SELECT_PICTURE && resultCode == Result.Ok)
            {
                PrepareAndUploadPhoto(data.Data);
            }
        }

        /// <summary>
        /// The picked image is scaled down with 130 passed to ImageHelper and re-encoded as PNG.
        /// Quality 100 is ignored for the lossless PNG format. Any failure, including an unreadable
        /// image or cancellation, only dismisses the dialog.
        /// </summary>
        private async void PrepareAndUploadPhoto(global::Android.Net.Uri selectedImageUri)
        {
            // The dialog's Cancel button is wired to Dialog_CancelEvent, which aborts the upload
            // token created below.
            ProgressDialog dialog = new ProgressDialog(Activity, global::Android.Resource.Style.ThemeDeviceDefaultLightDialog);
            dialog.SetTitle("Uploading Picture");
            dialog.SetMessage("Please wait");
            dialog.SetButton("Cancel", Dialog_CancelEvent);
            dialog.Show();

            try
            {
                var stream = new System.IO.MemoryStream();
                ImageHelper.DecodeAndScaleDownStream(Activity, selectedImageUri, 130).Compress(Bitmap.CompressFormat.Png, 100, stream);
                // An upload that is still running is cancelled before this one gets its own
                // source.
                if (_uploadImageCancellationTokenSource != null)
                {
                    _uploadImageCancellationTokenSource.Cancel();
                }
                _uploadImageCancellationTokenSource = new CancellationTokenSource();

                using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
                {
                    // The upload runs under the new token, so Dialog_CancelEvent or OnPause can
                    // abort it.
                    await service.UploadPhoto(_uploadImageCancellationTokenSource.Token, stream, JallanorApp.ApiAccessToken);
                
                    // The dialog closes only after the upload completes. Both avatar images are
                    // then fetched again so the new picture appears.
                    dialog.Dismiss();
                    HardRefreshProfilePicture();
                }
            }
            catch
            {
                dialog.Dismiss();
            }
        }

        private void Dialog_CancelEvent(object sender, EventArgs e)
        {
            // Acts only while the upload's source is live. It then cancels, disposes and clears
            // the source and reloads the current avatar from the network.
            if (_uploadImageCancellationTokenSource != null && !_uploadImageCancellationTokenSource.IsCancellationRequested)
            {
                _uploadImageCancellationTokenSource.Cancel();
                _uploadImageCancellationTokenSource.Dispose();
                _uploadImageCancellationTokenSource = null;
                HardRefreshProfilePicture();
            }
        }

        private void HardRefreshProfilePicture()
        {
            // Invalidate drops Picasso's cached copy for this URL. The NoCache memory and network
            // policies below make both loads fetch it again, so a picture replaced under the same
            // URL shows up.
            Picasso.With(Activity).Invalidate(JallanorApp.User.Avatar);

            Picasso.With(Activity)
                .Load(JallanorApp.User.Avatar)
                .MemoryPolicy(MemoryPolicy.NoCache)
                .NetworkPolicy(NetworkPolicy.NoCache)
                .Placeholder(Resource.Drawable.acc_default_avatar)
                .Error(Resource.Drawable.acc_default_avatar)
                .Transform(new CircleTransformation())
                .Fit()
                .CenterCrop()
                .Into(_avatar);

            // The blurred background load repeats the same cache bypass, without a placeholder.
            Picasso.With(Activity)
                .Load(JallanorApp.User.Avatar)
                .MemoryPolicy(MemoryPolicy.NoCache)
                .NetworkPolicy(NetworkPolicy.NoCache)
                .Transform(new BlurTransformation(Activity, 10))
                .Fit()
                .CenterCrop()
                .Into(_avatarBackgroundView);
        }
    }
}
