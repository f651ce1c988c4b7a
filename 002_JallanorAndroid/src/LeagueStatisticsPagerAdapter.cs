/*
 * Supplies a view pager with one fragment per league statistics entry and defines that fragment.
 * The adapter holds a replaceable fragment list. Each fragment stores its LeagueStatistics as JSON
 * in its arguments bundle and deserializes it lazily on first use. OnCreateView caches the child
 * views in a holder that OnResume then fills, so OnResume relies on OnCreateView having run first.
 */
using System.Collections.Generic;
using Android.Support.V4.App;
using Newtonsoft.Json;
using Jallanor.Data.Models.V2;
using Android.Widget;
using Android.OS;
using Android.Views;

namespace Jallanor.Android {
    public class StatisticsPagerAdapter : FragmentPagerAdapter {
        private List<Fragment> _fragments;


        public StatisticsPagerAdapter (FragmentManager fm) : base (fm) {
            _fragments = new List<Fragment> ();
        }

        /// <summary>
        /// Replaces the whole list in place; an empty sequence leaves Count at 0.
        /// </summary>
        public void SetStatistics (IEnumerable<Fragment> fragments) {
            _fragments.Clear ();
            foreach (Fragment fragment in fragments) {
                _fragments.Add (fragment);
            }
        }

        public override int Count {
            get {
                return _fragments.Count;
            }
        }

        public override Fragment GetItem (int position) {
            // Positions at or past the end return null rather than throwing; a negative position
            // still reaches the list indexer and throws.
            if (position >= Count) {
                return null;
            }

            return _fragments [position];
        }
    }

    public class StatisticsFragment : Fragment {
        private LeagueStatisticsViewHolder _viewHolder;

        private LeagueStatistics _statistics;


        public static StatisticsFragment NewInstance (LeagueStatistics statistics) {
            Bundle args = new Bundle ();
            // The "Statistics" key must match the one read back in the Statistics getter.
            args.PutString ("Statistics", JsonConvert.SerializeObject (statistics));

            return new StatisticsFragment () {
                Arguments = args
            };
        }

        LeagueStatistics Statistics {
            get {
                // Deserializes only once per fragment instance and reuses the cached object
                // afterwards.
                if (_statistics == null) {
                    _statistics = JsonConvert.DeserializeObject <LeagueStatistics> (Arguments.GetString ("Statistics"));
                }

                return _statistics;
            }
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // attachToRoot is false because the pager adds the returned view to the container
            // itself.
            View view = inflater.Inflate (Resource.Layout.pager_item_statistic, container, attachToRoot: false);
            _viewHolder = new LeagueStatisticsViewHolder ();
            _viewHolder.Title = view.FindViewById<TextView> (Resource.Id.title);
            _viewHolder.SpreadWin = view.FindViewById<TextView> (Resource.Id.spread_win);
            _viewHolder.OUWin = view.FindViewById<TextView> (Resource.Id.ou_win);
            _viewHolder.UnderdogWin = view.FindViewById<TextView> (Resource.Id.underdog_win);
            _viewHolder.SpreadWinArrow = view.FindViewById<ImageView> (Resource.Id.spread_win_arrow);
            _viewHolder.OUWinArrow = view.FindViewById<ImageView> (Resource.Id.ou_win_arrow);
            _viewHolder.UnderdogWinArrow = view.FindViewById<ImageView> (Resource.Id.underdog_win_arrow);

            return view;
        }

        public override void OnResume () {
            base.OnResume ();

            _viewHolder.Title.Text = Statistics.LeagueName;
            // "{0:0.0}" keeps one decimal place, e.g. 12.34 shows as "12.3".
            _viewHolder.SpreadWin.Text = string.Format ("{0:0.0}", Statistics.SpreadWinPercent);
            _viewHolder.OUWin.Text = string.Format ("{0:0.0}", Statistics.OUWinPercent);
            _viewHolder.UnderdogWin.Text = string.Format ("{0:0.0}", Statistics.UnderdogWinPercent);
            // A true flag shows the green up arrow; false, including no change, shows the red down
            // arrow.
            _viewHolder.SpreadWinArrow.SetImageResource (Statistics.SpreadWinPercentIncreased ? Resource.Drawable.stats_arrow_green_up : Resource.Drawable.stats_arrow_red_down);
            _viewHolder.OUWinArrow.SetImageResource (Statistics.OUWinPercentIncreased ? Resource.Drawable.stats_arrow_green_up : Resource.Drawable.stats_arrow_red_down);
            _viewHolder.UnderdogWinArrow.SetImageResource (Statistics.UnderdogWinPercentIncreased ? Resource.Drawable.stats_arrow_green_up : Resource.Drawable.stats_arrow_red_down);
        }


        /// <summary>
        /// Holds the views found once in OnCreateView so OnResume can update them without searching
        /// again.
        /// </summary>
        class LeagueStatisticsViewHolder {
            public TextView Title { get; set; }

            public TextView SpreadWin { get; set; }

            public TextView OUWin { get; set; }

            public TextView UnderdogWin { get; set; }

            public ImageView SpreadWinArrow { get; set; }

            public ImageView OUWinArrow { get; set; }

            public ImageView UnderdogWinArrow { get; set; }
        }
    }
}
