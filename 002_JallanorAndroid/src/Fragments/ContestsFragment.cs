/*
 * Hosts a tabbed pager of titled child pages. OnCreate builds the page list, currently holding
 * only a CurrentContestsFragment. OnCreateView hands that list to a TitledFragmentPagerAdapter on
 * the child fragment manager and binds the tab indicator to the pager. The list is built once per
 * fragment instance, so each new view reuses the same page objects until OnDestroy empties the
 * list and drops it.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Jallanor.Android.Adapters;

namespace Jallanor.Android.Fragments
{
    public class ContestsFragment : Fragment
    {
        private List<TitledFragment> _fragments;

        public App JallanorApp
        {
            // Only valid while the fragment is attached, because Activity is null before attach
            // and after detach.
            get { return (App)Activity.Application; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _fragments = new List<TitledFragment>();
            _fragments.Add(new CurrentContestsFragment());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var rootView = inflater.Inflate(Resource.Layout.CurrentContestsLayout, container, false);

            var pager = rootView.FindViewById<global::Android.Support.V4.View.ViewPager>(Resource.Id.currentContestsView);
            // The pager receives its adapter before the indicator is bound to it on the next
            // lines.
            pager.Adapter = new TitledFragmentPagerAdapter(ChildFragmentManager, _fragments);

            var indicator = rootView.FindViewById<DK.Ostebaronen.Droid.ViewPagerIndicator.TabPageIndicator>(Resource.Id.viewPagerTabIndicator);
            indicator.SetViewPager(pager);
            indicator.CurrentItem = 0;

            return rootView;
        }

        public override void OnDestroy()
        {
            if (_fragments != null)
            {
                _fragments.Clear();
                _fragments = null;
            }

            base.OnDestroy();
        }
    }
}
