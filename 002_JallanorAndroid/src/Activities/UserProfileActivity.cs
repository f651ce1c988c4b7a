/*
 * Shows the signed-in user's profile as two swipeable pages under a tab indicator bound to a
 * ViewPager. The page fragments are created in the constructor and handed to
 * TitledFragmentPagerAdapter in OnCreate, after the user and API token are restored from saved
 * state under the same keys MainActivity uses. The toolbar's up button finishes the activity,
 * which returns to the MainActivity that started it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Java.Interop;
using Newtonsoft.Json;
using Jallanor.Android.Adapters;
using Jallanor.Android.Fragments;
using Jallanor.Data.Models;
using Android.Views;
using Android.Support.V7.App;

namespace Jallanor.Android.Activities
{
    [Activity(
        Label = "Fan Picks",
        Theme = "@style/Theme.Jallanor.V2",
        Icon = "@drawable/ic_launcher",
        ScreenOrientation = ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]  
    public class UserProfileActivity : AppCompatActivity
    {
        #region Members

        /// <summary>
        /// List order is page order: index 0 is performance and index 1 is predictions, matching
        /// the positions in IndicatorOnPageSelected.
        /// </summary>
        private List<TitledFragment> _fragments;

        #endregion

        #region Properties

        public App JallanorApp
        {
            get { return (App)Application; }
        }

        #endregion

        public UserProfileActivity()
        {
            _fragments = new List<TitledFragment>();
            _fragments.Add(new UserProfilePerformanceFragment());
            _fragments.Add(new UserProfilePredictionsFragment());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The restore runs before base.OnCreate so that fragments recreated by the base call
            // find App.User already set. A missing user key leaves the App values unchanged.
            if (savedInstanceState != null)
            {
                var json = savedInstanceState.GetString("JallanorApp.User");

                if (json != null)
                {
                    var accessToken = savedInstanceState.GetString("JallanorApp.ApiAccessToken");

                    JallanorApp.User = JsonConvert.DeserializeObject<User>(json);
                    JallanorApp.ApiAccessToken = accessToken;
                }
            }

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ActivityUserProfile);

            var toolbar = FindViewById<Toolbar>(Resource.Id.my_awesome_toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var pager = FindViewById<ViewPager>(Resource.Id.LiveGamesViewPager);
            // The adapter pages through the list built in the constructor, and the indicator below
            // takes its tabs from this pager.
            pager.Adapter = new TitledFragmentPagerAdapter(SupportFragmentManager, _fragments);

            var indicator = FindViewById<TabPageIndicator>(Resource.Id.TitledFragmentIndicator);
            indicator.SetViewPager(pager);

            SupportActionBar.Title = "Profile";
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The screen is reported on every resume, including returns from other screens.
            GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Profile", "UserProfileActivity");
        }

        private void IndicatorOnPageSelected(object sender, PageSelectedEventArgs args)
        {
            // Maps pager positions to screen names: 0 for the performance page and 1 for the
            // predictions page; other positions report nothing.
            switch (args.Position)
            {
                case 0:
                    TrackScreen("Profile - Performance");
                    break;
                case 1:
                    TrackScreen("Profile - Predictions");
                    break;
            }
        }

        private void TrackScreen(string screen)
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Finishing without SetResult returns a canceled result, so MainActivity's
            // OnActivityResult switches no league.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                // Go to main activity
                Finish();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {            
            // The list is emptied and released when the activity is destroyed.
            _fragments.Clear();
            _fragments = null;            
            base.OnDestroy();            
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saves the user as JSON and the token, for the restore in OnCreate.
            outState.PutString("JallanorApp.User", JsonConvert.SerializeObject(JallanorApp.User));
            outState.PutString("JallanorApp.ApiAccessToken", JallanorApp.ApiAccessToken);

            base.OnSaveInstanceState(outState);
        }
    }
}
