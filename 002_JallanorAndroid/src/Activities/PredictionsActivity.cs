/*
 * Lists the user's past predictions. The list comes from the app's shared Data dictionary under
 * "PastPredictions", is read on every resume, and is bound to a PredictionAdapter. OnDestroy
 * removes the entry, so whoever opens this screen must store it beforehand.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Jallanor.Android.Adapters;
using Jallanor.Data.Models;

namespace Jallanor.Android.Activities
{
    [Activity(Label = "The Crowd's Line", Theme = "@style/Theme.Jallanor.V2", Icon = "@drawable/ic_launcher", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class PredictionsActivity : AppCompatActivity
    {
        public App JallanorApp => (App) Application;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.PredictionList);

			var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
		}

        protected override void OnResume()
        {
            base.OnResume();

            SupportActionBar.Title = "Past Predictions";
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);

            // Cast straight to IEnumerable<Prediction>, so the entry must hold that type.
            var predictions = (IEnumerable<Prediction>) JallanorApp.Data["PastPredictions"];

            var adapter = new PredictionAdapter(this, predictions);
            FindViewById<ListView>(Resource.Id.predictions_list).Adapter = adapter;

            // Reports the screen view to analytics each time the screen resumes.
            GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Past Predictions", "PredictionsActivity");

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // The entry is removed only on destroy, so pause/resume cycles can still read it.
            JallanorApp.Data.Remove("PastPredictions");
            base.OnDestroy();
        }
    }
}
